/*
 * Overlay page bound to PhotoGalleryPageViewModel that switches the status bar style with its
 * overlay state: dark while showing, light while hiding. The constructor resolves a display helper
 * from the shared container, and ChangeState uses it after the base class has handled the change.
 */
using Galralio.Common.Helpers;
using Galralio.Core.Enums;
using Galralio.Core.IoC.Base;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.Services.Platform;
using Galralio.Core.ViewModels.PopupsViewModel;
using Galralio.Core.Views.Base;
using Galralio.Views.Base.Overlay;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.PhotoGallery
{
    [PagePresentation(typeof(PhotoGalleryPageViewModel))]
    public partial class PhotoGalleryPage : OverlayView<PhotoGalleryPageViewModel>
    {
        private readonly IPlatformDisplayHelper _platformDisplayHelper;

        public PhotoGalleryPage()
        {
            InitializeComponent();

            // ChangeState calls this helper unchecked, so it must be resolved here.
            _platformDisplayHelper = BaseCompositionRoot.Container.Resolve<IPlatformDisplayHelper>();
        }

        public override void ChangeState(OverlayState newState)
        {
            // The base class applies the state before the status bar style changes.
            base.ChangeState(newState);

            // Any other state leaves the status bar style as it was.
            switch (newState)
            {
                case OverlayState.Showing: 
                    _platformDisplayHelper.SetStatusBarStyle(StatusBarStyle.Dark);

                    break;
                
                case OverlayState.Hiding:
                    _platformDisplayHelper.SetStatusBarStyle(StatusBarStyle.Light);

                    break;
            }
        }
    }
}
