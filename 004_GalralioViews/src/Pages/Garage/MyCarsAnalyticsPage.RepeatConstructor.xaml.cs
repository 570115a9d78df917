/*
 * Constructs a compiled-XAML page whose base class ties it to MyCarsAnalyticsPageViewModel; the
 * constructor only builds the page's markup.
 */
using Galralio.Core.Services;
using Galralio.Core.ViewModels.Garage;
using Galralio.Plugin.Lottie;
using Galralio.Views.Base;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Shapes;
using ReactiveUI.XamForms;
using ReactiveUI;

namespace Galralio.Views.Pages.Garage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyCarsAnalyticsPage : ToolbarContentPage<MyCarsAnalyticsPageViewModel>
    {
        public MyCarsAnalyticsPage()
        {
            // Creates the elements declared in the page's XAML; any named element is null until
            // this call returns.
            InitializeComponent();
        }
    }
}
