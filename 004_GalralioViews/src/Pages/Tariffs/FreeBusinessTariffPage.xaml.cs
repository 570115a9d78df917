/*
 * Code-behind for a Xamarin.Forms page tied to FreeBusinessTariffPageViewModel through
 * PagePresentation, with its XAML compiled at build time.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Tariffs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Tariffs
{
    [PagePresentation(typeof(FreeBusinessTariffPageViewModel))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FreeBusinessTariffPage
    {
        public FreeBusinessTariffPage()
            : base(false)
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
