/*
 * Overlay view for PhotoGalleryWithDeletePageViewModel that changes the platform status bar style
 * as the overlay changes state. The display helper is resolved once from the container at
 * construction and is used on each state change: Auto while appearing, Light while disappearing.
 */
using Galralio.Common.Helpers;
using Galralio.Core.Enums;
using Galralio.Core.IoC.Base;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.Services.Platform;
using Galralio.Core.ViewModels.Garage.Popups;
using Galralio.Views.Base.Overlay;
using Galralio.Core.Views.Base;
using Galralio.Views.Controls;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Garage.Popups
{
    [PagePresentation(typeof(PhotoGalleryWithDeletePageViewModel))]
    public partial class PhotoGalleryWithDeletePage : OverlayView<PhotoGalleryWithDeletePageViewModel>
    {
        private readonly IPlatformDisplayHelper _platformDisplayHelper;

        public PhotoGalleryWithDeletePage()
        {
            InitializeComponent();

            // The helper comes from the shared container, so the page takes no constructor
            // arguments.
            _platformDisplayHelper = BaseCompositionRoot.Container.Resolve<IPlatformDisplayHelper>();
        }
        
        public override void ChangeState(OverlayState newState)
        {
            base.ChangeState(newState);
            
            // With no helper, the base still handles the state change, but the status bar is left
            // as it was.
            if (_platformDisplayHelper == null)
                return;

            // Any state other than Appearing or Disappearing leaves the status bar unchanged.
            switch (newState)
            {
                case OverlayState.Appearing:
                    _platformDisplayHelper.SetStatusBarStyle(StatusBarStyle.Auto);
                    break;
                case OverlayState.Disappearing:
                    _platformDisplayHelper.SetStatusBarStyle(StatusBarStyle.Light);
                    break;
            }
        }
    }
}
