/*
 * Code-behind for an overlay page linked to CarDetailActionsPageViewModel by its PagePresentation
 * attribute.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search;
using Galralio.Views.Base.Overlay;

namespace Galralio.Views.Pages.Search
{
    [PagePresentation(typeof(CarDetailActionsPageViewModel))]
    public partial class CarDetailActionsPage : OverlayView<CarDetailActionsPageViewModel>
    {
        public CarDetailActionsPage()
        {
            // Builds the controls declared in this page's XAML markup.
            InitializeComponent();
        }
    }
}
