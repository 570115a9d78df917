/*
 * A LightGrid view whose XAML is compiled at build time and loaded when it is constructed.
 */
using System.Linq.Expressions;
using System.Reactive.Disposables;
using Galralio.Core.ViewModels.Purchase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Purchase
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TariffPromoCodeView : Controls.LightGrid
    {
        public TariffPromoCodeView()
        {
            // Builds the children declared in the paired XAML; they don't exist before this call.
            InitializeComponent();
        }
    }
}
