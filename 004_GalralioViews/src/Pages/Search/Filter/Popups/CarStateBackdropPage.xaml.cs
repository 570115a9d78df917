/*
 * Code-behind for an overlay page typed to CarStateBackdropPageViewModel, which the
 * PagePresentation attribute links to this page; its only own work is loading its XAML layout.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.Filter.Popups;
using Galralio.Views.Base.Overlay;
using Galralio.Views.Controls.ToggleControl;
using Galralio.Views.Controls.UiKit.Buttons;
using Galralio.Core.Resources;

namespace Galralio.Views.Pages.Search.Filter.Popups
{
    [PagePresentation(typeof(CarStateBackdropPageViewModel))]
    public partial class CarStateBackdropPage : OverlayView<CarStateBackdropPageViewModel>
    {
        public CarStateBackdropPage()
        {
            // Builds the controls declared in the XAML half of this partial class, so any named
            // elements exist only after this call.
            InitializeComponent();
        }
    }
}
