/*
 * Adds a small spinner to the text button that takes the place of the secondary text while
 * IsDescriptionLoading is true. The indicator is created once, started, hidden and appended to
 * MainView's children in the constructor. After that, only its visibility and color change. In
 * this class's updates, the secondary text is visible only when loading is off, and the indicator
 * only when it is on, so the two are never shown together.
 */
using System.Runtime.CompilerServices;
using Galralio.Core.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Galralio.Views.Controls.UiKit.Buttons
{
    public class HLoadingTextButton : HTextButton
    {
        /// <summary>
        /// This value is used for both the width and the height requested for the indicator.
        /// </summary>
        private const int LoaderSize = 15;

        #region Bindable Properties

        public static readonly BindableProperty DescriptionLoadingIndicatorColorProperty = BindableProperty.Create(
            nameof(DescriptionLoadingIndicatorColor),
            typeof(Color),
            typeof(HLoadingTextButton),
            Color.Default);

        public static readonly BindableProperty IsDescriptionLoadingProperty = BindableProperty.Create(
            nameof(IsDescriptionLoading),
            typeof(bool),
            typeof(HLoadingTextButton),
            false);

        #endregion Bindable Properties

        #region Properties

        public Color DescriptionLoadingIndicatorColor
        {
            get => (Color) GetValue(DescriptionLoadingIndicatorColorProperty);
            set => SetValue(DescriptionLoadingIndicatorColorProperty, value);
        }

        public bool IsDescriptionLoading
        {
            get => (bool) GetValue(IsDescriptionLoadingProperty);
            set => SetValue(IsDescriptionLoadingProperty, value);
        }

        private readonly ActivityIndicator _indicatorView = new ActivityIndicator();

        #endregion Properties

        public HLoadingTextButton()
        {
            InitializeIndicator();
        }

        protected override void UpdateSecondaryTextLabel()
        {
            // Example: with SecondaryText "abc" and IsDescriptionLoading true, the label is hidden
            // and the spinner shows in its place.
            SecondaryTextView.IsVisible = SecondaryText.IsNotNullOrEmpty() && !IsDescriptionLoading;
            SecondaryTextView.Text = SecondaryText;
        }

        protected override void UpdateSize()
        {
            base.UpdateSize();
            // The 4 is added on top of the spacing the base call has just set, so base.UpdateSize
            // must run first.
            MainView.Spacing += 4;
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // The base handles all other properties first. These two cases refresh only the loader
            // parts.
            switch (propertyName)
            {
                case nameof(IsDescriptionLoading):
                    UpdateDescriptionLoader();
                    break;
                case nameof(DescriptionLoadingIndicatorColor):
                    UpdateDescriptionLoadingIndicatorColor();
                    break;
            }
        }

        /// <summary>
        /// This repeats the rule from UpdateSecondaryTextLabel, so toggling the flag alone switches
        /// the text and the indicator together.
        /// </summary>
        private void UpdateDescriptionLoader()
        {
            SecondaryTextView.IsVisible = SecondaryText.IsNotNullOrEmpty() && !IsDescriptionLoading;
            _indicatorView.IsVisible = IsDescriptionLoading;
        }

        private void UpdateDescriptionLoadingIndicatorColor()
        {
            _indicatorView.Color = DescriptionLoadingIndicatorColor;
        }

        private void InitializeIndicator()
        {
            // The indicator keeps running for the button's lifetime. It is shown and hidden
            // through IsVisible only.
            _indicatorView.IsRunning = true;
            _indicatorView.WidthRequest = LoaderSize;
            _indicatorView.HeightRequest = LoaderSize;
            _indicatorView.HorizontalOptions = LayoutOptions.Center;
            _indicatorView.IsVisible = false;

            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                // On iOS the indicator is drawn at 70% scale. Its requested layout size stays
                // LoaderSize.
                _indicatorView.Scale = 0.7;
            }

            MainView.Children.Add(_indicatorView);
        }
    }
}
