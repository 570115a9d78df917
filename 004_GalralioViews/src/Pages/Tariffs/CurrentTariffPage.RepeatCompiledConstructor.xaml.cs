/*
 * Code-behind for a build-time-compiled XAML page whose base class is parameterised by the
 * current-tariff view model.
 */
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Tariffs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CurrentTariffPage : ToolbarContentPage<CurrentTariffPageViewModel>
    {
        public CurrentTariffPage()
        {
            // Builds the elements declared in the page's XAML.
            InitializeComponent();
        }
    }
}
