/*
 * Switches the page between a favorite-regions area and a change-region area according to the view
 * model's IsFavoritesVisible flag. The page subscribes to that flag each time it appears and
 * disposes the subscription when it disappears, so the areas react only while the page is shown.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Tariffs;
using ReactiveUI;
using Xamarin.Forms.Xaml;
using System;
using System.Reactive.Linq;
using Xamarin.Forms;
using Galralio.Views.Base;
using Her.Controls;

namespace Galralio.Views.Pages.Tariffs
{
    [PagePresentation(typeof(PostponedPublicationChoosePageViewModel))]
    public partial class PostponedPublicationChoosePage : ToolbarContentPage<PostponedPublicationChoosePageViewModel>
    {
        /// <summary>
        /// Holds the current flag subscription; it is replaced on each appearance and disposed on
        /// disappearance.
        /// </summary>
        private IDisposable? _vmSubscription;

        public PostponedPublicationChoosePage() : base(false)
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            SubscribeOnVmProperties();
            this.SetStatusBar(Page.GetBackgroundColor());
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            _vmSubscription?.Dispose();
            base.OnDisappearing();
        }

        private void SubscribeOnVmProperties()
        {
            // With no view model nothing is subscribed, and the null-conditional Dispose in
            // OnDisappearing tolerates a field that was never set.
            if (ViewModel == null)
                return;

            // Throttle passes a value only after 200 ms without change, so rapid toggles collapse
            // to the last one; ObserveOn moves handling to the main thread, where views may be
            // changed.
            _vmSubscription = ViewModel
                .WhenAnyValue(o => o.IsFavoritesVisible)
                .Throttle(TimeSpan.FromMilliseconds(200))
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(isFavoritesVisible =>
                {
                    // The area being shown is made visible before its fade-in starts, so the
                    // animation can be seen.
                    if (!isFavoritesVisible)
                    {
                        ChangeRegionArea.IsVisible = true;
                        FavoriteRegionsArea.FadeTo(0, 250);
                        ChangeRegionArea.FadeTo(1, 250);
                        FavoriteRegionsArea.IsVisible = false;
                    }
                    else
                    {
                        FavoriteRegionsArea.IsVisible = true;
                        ChangeRegionArea.FadeTo(0, 250);
                        FavoriteRegionsArea.FadeTo(1, 250);
                        ChangeRegionArea.IsVisible = false;
                    }
                });
        }
    }
}
