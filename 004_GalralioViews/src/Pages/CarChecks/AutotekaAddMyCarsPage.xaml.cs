/*
 * Reveals the page's history grid and chips list with a fade once the view model's History or
 * Chips values become non-empty, and shows a shadow while the list is scrolled. Subscriptions are
 * made each time the page appears, gathered into one disposable, and disposed when it disappears.
 */
using Xamarin.Forms;
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Galralio.Core.Extensions;
using ReactiveUI;

namespace Galralio.Views.Pages.CarChecks {
    [global::Galralio.Core.Navigation.Attributes.PagePresentationAttribute(typeof(global::Galralio.Core.ViewModels.Checks.Car.AutotekaAddMyCarsPageViewModel), new string[] {
        })]
    public partial class AutotekaAddMyCarsPage : global::Galralio.Views.Base.ToolbarContentPage<global::Galralio.Core.ViewModels.Checks.Car.AutotekaAddMyCarsPageViewModel> {
        
        // Holds both view-model subscriptions as one disposable; it stays null until the page
        // appears with a view model.
        private global::System.IDisposable _vmSubscription;

        public AutotekaAddMyCarsPage() : 
                base(false) {
            this.InitializeComponent();
        }
        
        protected override void OnAppearing()
        {
            SubscribeOnVmProperties();
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            // Disposing here stops pending reveals after the page leaves; the null check covers a
            // page that never subscribed.
            _vmSubscription?.Dispose();
            base.OnDisappearing();
        }

        private void OnCollectionViewScrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            // A zero offset means the list is at its top, so the shadow hides.
            ShadowGrid.IsVisible = e.VerticalOffset > 0;
        }

        private void SubscribeOnVmProperties()
        {
            var vm = ViewModel;

            if (vm is null)
            {
                return;
            }
            
             // WhenAnyValue emits the current value at once, so already-loaded history is revealed
             // on appearing.
             _vmSubscription = vm.WhenAnyValue(o => o.History)
                .Select(history => history.IsNotNullOrEmpty())
                .SubscribeAsync(async isVisible =>
                {
                    if (!isVisible)
                    {
                        return;
                    }
                    
                    // The grid is made visible before fading to opacity 1, so the animation can be
                    // seen.
                    GridHistory.IsVisible = true;
                    await GridHistory.FadeTo(1, easing: Easing.SinOut);
                });
             
             // Wrapping the first subscription with this one lets a single Dispose end both.
             _vmSubscription = new CompositeDisposable(_vmSubscription, vm.WhenAnyValue(o => o.Chips)
                .Select(chips => chips.IsNotNullOrEmpty())
                .SubscribeAsync(async isVisible =>
                {
                    if (!isVisible)
                    {
                        return;
                    }
                    
                    ChipsCollectionView.IsVisible = true;
                    await ChipsCollectionView.FadeTo(1, easing: Easing.SinOut);
                }));
        }
    }
}
