/*
 * Code-behind for an overlay popup page, tagged through PagePresentation with
 * RestoreBackdropPageViewModel as its view model type.
 */
using Galralio.Core.ViewModels.Popups;
using Galralio.Views.Base.Overlay;
using Galralio.Core.Navigation.Attributes;

namespace Galralio.Views.Pages.Popups
{
    [PagePresentation(typeof(RestoreBackdropPageViewModel))]
    public partial class RestoreBackdropPage : OverlayView<RestoreBackdropPageViewModel>
    {
        public RestoreBackdropPage()
        {
            // Builds the controls declared in the page's XAML, so it must run before they are
            // used.
            InitializeComponent();
        }
    }
}
