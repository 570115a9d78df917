/*
 * Runs a car detail page that fades its toolbar and background image as the user scrolls, and
 * animates the save button, goals panel and spending views when view-model flags change.
 * View-model subscriptions are created each time the page appears, grouped in one composite, and
 * disposed when it disappears. ShowTooltips is bound to the view model's property of the same name
 * and starts the tooltip routine when it becomes true. Focusing any of the three entry fields
 * scrolls that field to the centre of the scroll view.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Galralio.Common.Helpers;
using Galralio.Core;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Garage;
using Galralio.Views.Base;
using ReactiveUI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Math = System.Math;
using Galralio.Core.Common;
using Galralio.Extensions.Forms;
using Galralio.Views.Controls;
using Galralio.Views.Controls.UiKit.Inputs.Fields;

namespace Galralio.Views.Pages.Garage
{
    [PagePresentation(typeof(MyCarPageViewModel), "garage-car")]
    public partial class MyCarPage : TransparentToolbarContentPage<MyCarPageViewModel>
    {
        /// <summary>
        /// The change callback passes the old and new values, but UpdateCurrentHighlight acts only
        /// when the new value is true.
        /// </summary>
        public static readonly BindableProperty ShowTooltipsProperty = BindableProperty.Create(
            propertyName: nameof(ShowTooltips),
            returnType: typeof(bool),
            declaringType: typeof(MyCarPage),
            defaultValue: false,
            propertyChanged: (b, o, n) => ((MyCarPage)b).UpdateCurrentHighlight((bool)o, (bool)n));
        
        /// <summary>
        /// This is the scroll distance over which the toolbar goes from transparent to opaque. For
        /// example, with a card image height of 300 and a top safe area of 44, D is 256, so
        /// scrolling 128 gives an opacity of 0.5.
        /// </summary>
        private readonly double D = (DisplayHelper.CardImagesHeight - DisplayHelper.TopSafeArea);
        /// <summary>
        /// Holds the composite of the three view-model subscriptions, which is replaced on
        /// appearing and disposed on disappearing.
        /// </summary>
        private IDisposable _vmSubscription;
        private bool _showingTooltips;

        public MyCarPage()
        {
            InitializeComponent(); 
            // The path resolves against the BindingContext, so the view model's ShowTooltips value
            // drives this page property.
            this.SetBinding(ShowTooltipsProperty, "ShowTooltips");

            PurchaseEntry.Focused += FocusChanged;
            SaleEntry.Focused += FocusChanged;
            SellEntry.Focused += FocusChanged;
        }

        public bool ShowTooltips
        {
            get => (bool) GetValue(ShowTooltipsProperty);
            set => SetValue(ShowTooltipsProperty, value);
        }
        
        protected override void OnAppearing()
        {
            SubscribeOnVmProperties();
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            // Disposing stops the animations from running while the page is off screen.
            _vmSubscription?.Dispose();
            base.OnDisappearing();
        }
        
        private void OnRootScrollViewScrolled(object sender, ScrolledEventArgs e)
        {
            double opacity = 0;
                
            // A negative offset, such as an overscroll bounce, leaves opacity at 0 so the toolbar
            // stays transparent.
            if (e.ScrollY >= 0)
            {
                opacity = e.ScrollY / D;
           }
                
            FadingToolbar.BackgroundOpacity = Math.Min(opacity, 1);
            // The title appears only after the scroll reaches D, which is the same point where the
            // background becomes fully opaque.
            bool toolbarTitleVisible = opacity >= 1;
            FadingToolbar.TitleVisible = toolbarTitleVisible;
                
            EditBackgroundImage.Opacity = 1 - opacity;
            EditBackgroundImage.AnimateBlurEffectChange(EditImage, toolbarTitleVisible, CoreColors.TextPrimary, CoreColors.ConstantWhite);
        }

        private void SubscribeOnVmProperties()
        {
            var vm = ViewModel;

            if (vm != null)
            {
                var saveSubscription = vm.WhenAnyValue(o => o.IsSaveVisible)
                    .Select(isSaveVisible => isSaveVisible)
                    .SubscribeAsync(async isSaveVisible =>
                        await SaveButton.FadeTo(isSaveVisible ? 1 : 0));

                var goalsSubscription = vm.WhenAnyValue(o => o.IsMyAutoGoals)
                    .SubscribeAsync(async isMyAutoGoals =>
                    {
                        if (isMyAutoGoals)
                        {
                            // The panel is made visible before the fade-in starts so the animation
                            // can be seen. Hiding works the other way: the panel fades out first
                            // and then collapses.
                            GoalsStackLayout.IsVisible = true;
                            await GoalsStackLayout.FadeTo(1, 300, Easing.SinOut);
                        }
                        else
                        {
                            await FadeTo();
                        }
                    });

                // Throttle lets only the last value in a 200 ms burst through. ObserveOn moves it
                // back to the UI thread, because the throttle emits on a timer thread. The fades
                // are not awaited, so IsVisible changes straight away.
                var spendingSubscription = vm.WhenAnyValue(o => o.IsSpendingInfoVisible)
                    .Throttle(TimeSpan.FromMilliseconds(200))
                    .ObserveOn(RxApp.MainThreadScheduler)
                    .Subscribe(isSpendingInfoVisible =>
                    {
                        if (isSpendingInfoVisible)
                        {
                            SpendSum.IsVisible = true;
                            SpendEntry.FadeTo(0, 250);
                            SpendSum.FadeTo(1, 250);
                            SpendEntry.IsVisible = false;
                        }
                        else
                        {
                            SpendEntry.IsVisible = true;
                            SpendSum.FadeTo(0, 250);
                            SpendEntry.FadeTo(1, 250);
                            SpendSum.IsVisible = false;
                        }
                    });

                _vmSubscription = new CompositeDisposable(saveSubscription, goalsSubscription, spendingSubscription);
            }
        }

        private async void OnImageTapped(object sender, EventArgs e)
        {
            await FadeTo();
        }

        private async Task FadeTo()
        {
            await GoalsStackLayout.FadeTo(0, 250, Easing.SinIn);
            GoalsStackLayout.IsVisible = false;
        }
        
        private void UpdateCurrentHighlight(bool oldValue, bool newValue)
        {
            // FireAndForget keeps the bindable-property callback from waiting on the tooltip
            // sequence.
            if (newValue is true)
                ShowTooltipsAsync().FireAndForget();
        }
        
        private void FocusChanged(object sender, FocusEventArgs e)
        {
            if (sender is HEntryField entry)
            {
                // The scroll is marshalled to the main thread and animated over 250 ms.
                HProvider.Shared.InvokeOnMainThreadAsync(async () =>
                {
                    await ScrollView.ScrollToAsync(entry, ScrollToPosition.Center, 250,null, 20);
                });                
            }
        }
    }
}
