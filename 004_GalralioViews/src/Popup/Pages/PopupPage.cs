/*
 * Base class for popups: a ContentView that receives lifecycle calls from its popup container and
 * hands its entry and exit animations to an optional IPopupAnimation. While appeared, it mirrors
 * the safe-area insets and keyboard height from DisplayHelper into its own bindable properties.
 * OnAppearing subscribes to DisplayHelper.Changed and refreshes both values at once, and
 * OnDisappearing unsubscribes, so the two must be called in pairs to avoid duplicate handlers.
 */
using System;
using System.Threading.Tasks;
using Galralio.Common.Helpers;
using Galralio.Views.Popup.Views;
using Xamarin.Forms;

namespace Galralio.Views.Popup.Pages
{
    public class PopupPage : ContentView
    {
        public static readonly BindableProperty SafeAreaProperty =
            BindableProperty.Create(
                nameof(SafeArea),
                typeof(Thickness),
                typeof(PopupPage),
                default(Thickness),
                BindingMode.TwoWay);

        public static readonly BindableProperty KeyboardHeightProperty =
            BindableProperty.Create(
                nameof(KeyboardHeight),
                typeof(double),
                typeof(PopupPage),
                0d,
                BindingMode.TwoWay);

        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(
                nameof(Animation),
                typeof(IPopupAnimation),
                typeof(PopupPage),
                defaultBindingMode: BindingMode.TwoWay);

        public Thickness SafeArea
        {
            get => (Thickness)GetValue(SafeAreaProperty);
            private set => SetValue(SafeAreaProperty, value);
        }

        public double KeyboardHeight
        {
            get => (double)GetValue(KeyboardHeightProperty);
            private set => SetValue(KeyboardHeightProperty, value);
        }

        public IPopupAnimation Animation
        {
            get => (IPopupAnimation)GetValue(AnimationProperty);
            set => SetValue(AnimationProperty, value);
        }

        public virtual bool OnBackButtonPressed()
        {
            return false;
        }

        public virtual void OnAppearing()
        {
            // DisplayHelper.Changed is reached through the type, so the subscription keeps this
            // page reachable until OnDisappearing removes it. A second OnAppearing without a
            // matching OnDisappearing would attach the handler twice.
            DisplayHelper.Changed += OnDisplayHelperChanged;
            UpdateSafeArea();
            UpdateKeyboardHeight();
        }

        public virtual void OnDisappearing()
        {
            DisplayHelper.Changed -= OnDisplayHelperChanged;
        }

        public virtual void OnResuming()
        {
        }

        public virtual void OnResumed()
        {
        }

        public virtual void OnPausing()
        {
        }

        public virtual void OnPaused()
        {
        }

        /// <summary>
        /// With no Animation set, each of these four steps completes immediately, so the
        /// container's prepare, animate and finalize sequence does nothing visible.
        /// </summary>
        public virtual Task PrepareAppearingAsync(IPopupContainerInfo info)
        {
            return Animation?.PrepareAppearingAsync(this, info) ?? Task.CompletedTask;
        }

        public virtual Task FinalizeDisappearingAsync(IPopupContainerInfo info)
        {
            return Animation?.FinalizeDisappearingAsync(this, info) ?? Task.CompletedTask;
        }

        public virtual Task AnimateAppearingAsync(IPopupContainerInfo info)
        {
            return Animation?.AnimateAppearingAsync(this, info) ?? Task.CompletedTask;
        }

        public virtual Task AnimateDisappearingAsync(IPopupContainerInfo info)
        {
            return Animation?.AnimateDisappearingAsync(this, info) ?? Task.CompletedTask;
        }

        protected virtual void OnSafeAreaChanged() { }

        protected virtual void OnKeyboardHeightChanged() { }

        private void OnDisplayHelperChanged(object sender, EventArgs e)
        {
            UpdateSafeArea();
            UpdateKeyboardHeight();
        }

        private void UpdateSafeArea()
        {
            // Only the top and bottom insets are taken, and left and right are always 0; with
            // TopSafeArea 44 and BottomSafeArea 34 the result is Thickness(0, 44, 0, 34).
            var safeArea = new Thickness(0, DisplayHelper.TopSafeArea, 0, DisplayHelper.BottomSafeArea);
            // Comparing first means OnSafeAreaChanged fires only on an actual change, not on every
            // DisplayHelper event.
            if (SafeArea != safeArea)
            {
                SafeArea = safeArea;
                OnSafeAreaChanged();
            }
        }

        private void UpdateKeyboardHeight()
        {
            // Uses the same change check as the safe area, and OnKeyboardHeightChanged runs after
            // the new value is stored, so overrides can read KeyboardHeight.
            if (KeyboardHeight != DisplayHelper.KeyboardHeight)
            {
                KeyboardHeight = DisplayHelper.KeyboardHeight;
                OnKeyboardHeightChanged();
            }
        }
    }
}
