/*
 * Code-behind for a XAML page, tagged with the car selection checks view model type.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Checks.Car;

namespace Galralio.Views.Pages.CarChecks
{
    [PagePresentation(typeof(CarSelectionChecksPageVm))]
    public partial class CarSelectionChecksPage
    {
        public CarSelectionChecksPage()
        {
            // Builds the controls declared in the page's XAML markup; named elements are null
            // until this runs.
            InitializeComponent();
        }
    }
}
