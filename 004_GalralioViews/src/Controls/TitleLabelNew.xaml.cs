/*
 * Builds a tappable, field-like control that shows a caption, a value with an optional amount, an
 * error line and either a clear button or an arrow icon over a bordered box. Each bindable
 * property registers a change callback. Text-related changes go through UpdateVisualState, which
 * recomputes label texts, the border color and which of the clear button or arrow is shown. Enable
 * and validity changes go through UpdateTitleColor, UpdateValueColor and UpdateBackgroundColor.
 * Two private fields remember whether a titled pass has run and whether the text was empty last
 * time, so the caption height animation fires only when emptiness flips. Taps reach TapCommand
 * only while both enable flags are true.
 */
using System;
using System.Windows.Input;
using Galralio.Core.Common;
using Galralio.Core.Extensions;
using Galralio.Effects;
using Galralio.Extensions.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TitleLabelNew : LightGrid
    {
        /// <summary>
        /// Fixed handle passed to Animate, so every caption height animation on TitleLabel runs
        /// under the same name.
        /// </summary>
        private const string HeightAnimationName = "HeightAnimation";
        private const double IconFontSize = 22;

        /// <summary>
        /// A OneTime binding reads the bound title once; the callback copies it into TitleLabel and
        /// then reruns the visual state, which may replace it with the placeholder while the text
        /// is empty.
        /// </summary>
        public static BindableProperty TitleProperty = BindableObjectExtensions.Create<string, TitleLabelNew>(
            "Title", v => v.OnTitlePropertyChanged
            , defaultBindingMode: BindingMode.OneTime);

        /// <summary>
        /// Shares OnTextPropertyChanged, so a new placeholder reruns the visual state. It is shown
        /// in ValueLabel when there is no title and the text is empty, and as the caption when
        /// there is a title and the text is empty.
        /// </summary>
        public static BindableProperty PlaceholderProperty = BindableObjectExtensions.Create<string, TitleLabelNew>(
            "Placeholder", v => v.OnTextPropertyChanged
            , defaultBindingMode: BindingMode.OneTime);

        public static BindableProperty TextProperty = BindableObjectExtensions.Create<string, TitleLabelNew>(
            "Text", v => v.OnTextPropertyChanged);

        /// <summary>
        /// Amount also reruns the visual state; AmountLabel is blanked only when the amount is
        /// empty and HasTitle is false.
        /// </summary>
        public static BindableProperty AmountProperty = BindableObjectExtensions.Create<string, TitleLabelNew>(
            "Amount", v => v.OnTextPropertyChanged);

        /// <summary>
        /// Forwarded straight to ClearImageButton.Command, so the button runs the command itself
        /// without passing through OnTapped.
        /// </summary>
        public static BindableProperty ClearCommandProperty = BindableObjectExtensions.Create<ICommand, TitleLabelNew>(
            "ClearCommand", v => v.OnClearCommandPropertyChanged, defaultBindingMode: BindingMode.OneTime);

        /// <summary>
        /// Has no callback; OnTapped reads the current value at the moment of each tap.
        /// </summary>
        public static BindableProperty TapCommandProperty = BindableObjectExtensions.Create<ICommand, TitleLabelNew>(
            "TapCommand", defaultBindingMode: BindingMode.OneTime);

        /// <summary>
        /// Defaults to true. The callback only moves ValueLabel's top margin, and it does not rerun
        /// UpdateVisualState, even though that method reads HasTitle.
        /// </summary>
        public static BindableProperty HasTitleProperty = BindableObjectExtensions.Create<bool, TitleLabelNew>(
            "HasTitle", v => v.OnHasTitlePropertyChanged, true, BindingMode.OneTime);

        public static BindableProperty FrameBackgroundColorProperty = BindableObjectExtensions.Create<Color, TitleLabelNew>(
            "FrameBackgroundColor", v => v.OnFrameBackgroundColorPropertyChanged);

        public static BindableProperty FrameBorderColorProperty = BindableObjectExtensions.Create<Color, TitleLabelNew>(
            "FrameBorderColor", v => v.OnFrameBorderColorPropertyChanged);

        public static BindableProperty TitleColorProperty = BindableObjectExtensions.Create<Color, TitleLabelNew>(
           "TitleColor", v => v.OnTitleColorPropertyChanged);

        public static BindableProperty ValueColorProperty = BindableObjectExtensions.Create<Color, TitleLabelNew>(
            "ValueColor", v => v.OnValueColorPropertyChanged);

        /// <summary>
        /// Defaults to false; while it is true, ErrorLabel is visible and the border can switch to
        /// ErrorColor.
        /// </summary>
        public static BindableProperty UseErrorTextProperty = BindableObjectExtensions.Create<bool, TitleLabelNew>(
            "UseErrorText", v => v.OnUseErrorTextPropertyChanged, false
            , BindingMode.OneTime);

        public static BindableProperty ErrorTextProperty = BindableObjectExtensions.Create<string, TitleLabelNew>(
            "ErrorText", v => v.OnErrorTextPropertyChanged);

        /// <summary>
        /// Defaults to true; the callback drives both the border effect color and the title color.
        /// </summary>
        public static BindableProperty IsValidProperty = BindableObjectExtensions.Create<bool, TitleLabelNew>(
            "IsValid", v => v.OnIsValidPropertyChanged, true);

        /// <summary>
        /// Declared on this class with its own callback, which recolors the title, value,
        /// background and arrow tint; OnTapped also checks it before running TapCommand.
        /// </summary>
        public static BindableProperty IsEnabledProperty = BindableObjectExtensions.Create<bool, TitleLabelNew>(
            "IsEnabled", v => v.OnIsEnabledPropertyChanged, true);

        /// <summary>
        /// A second enable flag: it dims the whole control to half opacity and blocks taps, but
        /// leaves the colors alone.
        /// </summary>
        public static BindableProperty IsEnabledAllProperty = BindableObjectExtensions.Create<bool, TitleLabelNew>(
            "IsEnabledAll", v => v.OnIsEnabledAllPropertyChanged, true);

        public static BindableProperty IconProperty = BindableObjectExtensions.Create<string, TitleLabelNew>(
            "Icon", v => v.OnIconPropertyChanged, defaultBindingMode: BindingMode.OneTime);

        /// <summary>
        /// Defaults to true; setting it to false forces the arrow to show and hides the clear
        /// button, whatever the text is.
        /// </summary>
        public static BindableProperty IsClearVisibleProperty = BindableObjectExtensions.Create<bool, TitleLabelNew>(
            "IsClearVisible", v => v.OnIsClearVisiblePropertyChanged, true);

        /// <summary>
        /// Defaults to red. The callback runs only on a change, so the constructor copies the
        /// initial value to ErrorLabel.
        /// </summary>
        public static BindableProperty ErrorColorProperty = BindableObjectExtensions.Create<Color, TitleLabelNew>(
            "ErrorColor", v => v.OnErrorColorPropertyChanged, Color.Red);

        /// <summary>
        /// Has no change callback: BoxView picks up the radius, 16 by default, only when
        /// UpdateVisualState next runs.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(
            "CornerRadius",
            typeof(int),
            typeof(TitleLabelNew),
            16);

        public Color ErrorColor
        {
            get => (Color)GetValue(ErrorColorProperty);
            set => SetValue(ErrorColorProperty, value);
        }

        public Color TitleColor
        {
            get => (Color)GetValue(TitleColorProperty);
            set => SetValue(TitleColorProperty, value);
        }

        public Color ValueColor
        {
            get => (Color)GetValue(ValueColorProperty);
            set => SetValue(ValueColorProperty, value);
        }

        public Color FrameBorderColor
        {
            get => (Color)GetValue(FrameBorderColorProperty);
            set => SetValue(FrameBorderColorProperty, value);
        }

        public Color FrameBackgroundColor
        {
            get => (Color)GetValue(FrameBackgroundColorProperty);
            set => SetValue(FrameBackgroundColorProperty, value);
        }

        public static readonly BindableProperty RightContentProperty = BindableObjectExtensions.Create<View, TitleLabelNew>(
            "RightContent", v => v.OnRightContentPropertyChanged, defaultBindingMode: BindingMode.OneTime);

        /// <summary>
        /// Defaults to 8 and is forwarded to TitleLabel.MinFontSize only when it changes from that
        /// default.
        /// </summary>
        public static readonly BindableProperty MinFontSizeProperty = BindableObjectExtensions.Create<double, TitleLabelNew>(
            propertyName: "MinFontSize", propertyChanged: v => v.OnMinFontSizePropertyChanged, defaultValue: 8, BindingMode.OneTime);

        /// <summary>
        /// FontSizeConverter lets XAML give this size as a named font size as well as a number.
        /// </summary>
        [TypeConverter(typeof(FontSizeConverter))]
        public double MinFontSize
        {
            get => (double)GetValue(MinFontSizeProperty);
            set => SetValue(MinFontSizeProperty, value);
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string Amount
        {
            get => (string)GetValue(AmountProperty);
            set => SetValue(AmountProperty, value);
        }

        public ICommand ClearCommand
        {
            get => (ICommand)GetValue(ClearCommandProperty);
            set => SetValue(ClearCommandProperty, value);
        }

        public ICommand TapCommand
        {
            get => (ICommand)GetValue(TapCommandProperty);
            set => SetValue(TapCommandProperty, value);
        }

        public bool HasTitle
        {
            get => (bool)GetValue(HasTitleProperty);
            set => SetValue(HasTitleProperty, value);
        }

        public bool UseErrorText
        {
            get => (bool)GetValue(UseErrorTextProperty);
            set => SetValue(UseErrorTextProperty, value);
        }

        public string ErrorText
        {
            get => (string)GetValue(ErrorTextProperty);
            set => SetValue(ErrorTextProperty, value);
        }

        public View RightContent
        {
            get => (View)GetValue(RightContentProperty);
            set => SetValue(RightContentProperty, value);
        }

        public bool IsValid
        {
            get => (bool)GetValue(IsValidProperty);
            set => SetValue(IsValidProperty, value);
        }

        public bool IsEnabled
        {
            get => (bool)GetValue(IsEnabledProperty);
            set => SetValue(IsEnabledProperty, value);
        }

        public bool IsEnabledAll
        {
            get => (bool)GetValue(IsEnabledAllProperty);
            set => SetValue(IsEnabledAllProperty, value);
        }

        public string Icon
        {
            get => (string)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public bool IsClearVisible
        {
            get => (bool)GetValue(IsClearVisibleProperty);
            set => SetValue(IsClearVisibleProperty, value);
        }

        public int CornerRadius
        {
            get => (int)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        /// <summary>
        /// Created and attached to the grid in the constructor, so a tap anywhere on the control
        /// raises OnTapped.
        /// </summary>
        private readonly TapGestureRecognizer _tapGestureRecognizer;

        /// <summary>
        /// Text emptiness seen on the previous titled pass; it is compared with the current
        /// emptiness to decide whether to animate.
        /// </summary>
        private bool _lastStateIsEmpty;

        /// <summary>
        /// Set once the first visual-state pass with a title has run.
        /// </summary>
        private bool _visualStateApplied;

        public TitleLabelNew()
        {
            // Must run first, because the following lines touch named children such as ErrorLabel.
            InitializeComponent();
            _tapGestureRecognizer = new TapGestureRecognizer();
            GestureRecognizers.Add(_tapGestureRecognizer);
            _tapGestureRecognizer.Tapped += OnTapped;
            ErrorLabel.TextColor = ErrorColor;
        }

        private void OnTapped(object sender, EventArgs e)
        {
            // Both flags must be true; otherwise the tap is dropped without checking the command.
            if (!IsEnabled || !IsEnabledAll)
            {
                return;
            }

            var command = TapCommand;
            if (command == null)
            {
                return;
            }

            // The command runs with a null parameter, and only if CanExecute(null) allows it.
            if (command.CanExecute(null))
            {
                command.Execute(null);
            }
        }

        private void OnTitlePropertyChanged(string oldvalue, string newvalue)
        {
            TitleLabel.Text = newvalue;
            UpdateVisualState();
        }

        private void OnClearCommandPropertyChanged(ICommand oldValue, ICommand newValue)
        {
            ClearImageButton.Command = newValue;
        }

        private void OnTextPropertyChanged(string oldvalue, string newvalue)
        {
            UpdateVisualState();
        }

        private void OnHasTitlePropertyChanged(bool oldValue, bool newValue)
        {
            // For example, with a title the value sits 14 units lower to leave room for the
            // caption; without one it starts at the top, 0.
            ValueLabel.Margin = new Thickness(16, newValue ? 14 : 0, 0, 0);
        }

        private void OnFrameBackgroundColorPropertyChanged(Color oldValue, Color newValue)
        {
            UpdateBackgroundColor();
        }

        private void OnFrameBorderColorPropertyChanged(Color oldValue, Color newValue)
        {
            BoxView.BorderColor = newValue;
        }

        private void OnTitleColorPropertyChanged(Color oldValue, Color newValue)
        {
            UpdateTitleColor();
        }

        private void OnValueColorPropertyChanged(Color oldValue, Color newValue)
        {
            UpdateValueColor();
        }

        private void OnUseErrorTextPropertyChanged(bool oldvalue, bool newValue)
        {
            UpdateVisualState();
        }

        private void OnErrorTextPropertyChanged(string oldvalue, string newValue)
        {
            UpdateVisualState();
        }

        private void OnIconPropertyChanged(string oldvalue, string newvalue)
        {
            UpdateVisualState();
        }

        private void UpdateVisualState()
        {
            var text = Text;
            var amount = Amount;
            var hasTitle = HasTitle;
            var textIsNullOrEmpty = text.IsNullOrEmpty();
            var amountIsNullOrEmpty = amount.IsNullOrEmpty();
            var showErrorText = UseErrorText;
            var errorText = ErrorText;
            ErrorLabel.IsVisible = showErrorText;
            ErrorLabel.Text = errorText;
            if (!showErrorText)
            {
                BoxView.BorderColor = FrameBorderColor;
            }
            else
            {
                // The error color is used only when UseErrorText is on and ErrorText is non-empty;
                // an empty message keeps the normal frame border.
                BoxView.BorderColor = string.IsNullOrEmpty(ErrorText) ? FrameBorderColor : ErrorColor;
            }

            // Corner radius is reapplied here on every pass, since CornerRadius has no callback of
            // its own.
            BoxView.CornerRadius = CornerRadius;
            // For example, with HasTitle false and empty text, ValueLabel shows the placeholder.
            // With a title it shows the text, even when that is empty, because the caption then
            // carries the placeholder.
            ValueLabel.Text = textIsNullOrEmpty && !hasTitle ? Placeholder : text;
            AmountLabel.Text = amountIsNullOrEmpty && !hasTitle ? string.Empty : amount;
            // The clear button and the arrow are exact complements. The clear button shows only
            // for non-empty text that is neither of the two fixed literals while IsClearVisible is
            // true, and the arrow shows in every other case.
            ClearImageButton.IsVisible = text != "Любая" && text != "Любое" && IsClearVisible && !textIsNullOrEmpty;
            IconArrowButton.IsVisible = text == "Любая" || text == "Любое" || textIsNullOrEmpty || !IsClearVisible;

            // Without a title the caption is never updated or animated, and the two tracking
            // fields keep their old values.
            if (!hasTitle)
            {
                return;
            }

            // True on the first titled pass, or when the text switches between empty and
            // non-empty. For example, typing a second character leaves it false, so the caption
            // does not animate again.
            var stateChanged = !_visualStateApplied || _lastStateIsEmpty != textIsNullOrEmpty;
            _visualStateApplied = true;
            _lastStateIsEmpty = textIsNullOrEmpty;
            // The caption height animates between 12 and 30. For example, clearing the text runs
            // 12 to 30 so the caption grows back to full height, and entering text runs 30 to 12
            // so it shrinks upward. The animation runs only on the first pass or when emptiness
            // changed since the last pass.
            var startValue = textIsNullOrEmpty ? 12 : 30;
            var endValue = textIsNullOrEmpty ? 30 : 12;

            // Caption updates are queued on the main thread. The lambda captures the emptiness,
            // the change flag and the start and end values computed above, so later property
            // changes do not alter this pass.
            Dispatcher.BeginInvokeOnMainThread(async () =>
            {
                // For example, with empty text and placeholder "Name", the caption shows "Name".
                // Once text is entered, or if the placeholder is empty, it shows Title.
                TitleLabel.Text = textIsNullOrEmpty && !Placeholder.IsNullOrEmpty() ? Placeholder : Title;
                // An empty field gets a one-line caption, and a filled field allows the caption to
                // wrap onto two lines.
                TitleLabel.MaxLines = textIsNullOrEmpty ? 1 : 2;
                if (stateChanged)
                {
                    TitleLabel.Animate(HeightAnimationName, height => TitleLabel.HeightRequest = height, startValue, endValue);
                }
            });
        }

        private void UpdateTitleColor()
        {
            // Priority runs disabled, then invalid, then the custom color: a disabled field stays
            // grey even while IsValid is false.
            TitleLabel.TextColor = !IsEnabled
                ? (Color)CoreColors.TextDisabled
                : !IsValid
                    ? (Color)CoreColors.TextDanger
                    : TitleColor;
        }

        private void UpdateValueColor()
        {
            // Disabled overrides ValueColor; validity does not affect the value color.
            ValueLabel.TextColor = !IsEnabled
                ? (Color)CoreColors.TextDisabled
                : ValueColor;
        }

        private void UpdateBackgroundColor()
        {
            // The background is set through BorderEffect's attached property on BoxView rather
            // than on a BoxView property directly.
            BorderEffect.SetBackgroundContentColor(BoxView, !IsEnabled
                ? (Color)CoreColors.BgControlDisabled
                : FrameBackgroundColor);
        }

        private void OnRightContentPropertyChanged(View oldValue, View newValue)
        {
            // The old view is removed only while it is still a child of this grid, and the clear
            // button is shown again. The next UpdateVisualState pass recomputes that visibility
            // from the text.
            if (oldValue != null && oldValue.Parent == this)
            {
                Children.Remove(oldValue);
                ClearImageButton.IsVisible = true;
            }

            if (newValue == null)
            {
                return;
            }

            // While custom right content is present, the clear button is hidden, and the view is
            // placed in column 1 spanning two columns.
            ClearImageButton.IsVisible = false;
            Grid.SetColumn(newValue, 1);
            Grid.SetColumnSpan(newValue, 2);
            Children.Add(newValue);
        }

        private void OnMinFontSizePropertyChanged(double oldvalue, double newvalue)
        {
            TitleLabel.MinFontSize = newvalue;
        }

        private void OnIsValidPropertyChanged(bool oldValue, bool newValue)
        {
            // A valid field gets a transparent effect border, and an invalid one gets the danger
            // color; the title is then recolored, since validity affects it too.
            BorderEffect.SetBorderColor(BoxView, newValue ? Color.Transparent : (Color)CoreColors.BorderDanger);
            UpdateTitleColor();
        }

        private void OnIsEnabledPropertyChanged(bool oldValue, bool newValue)
        {
            // The arrow tint follows the enabled state here, because UpdateVisualState only
            // toggles the arrow's visibility.
            IconTintColorEffect.SetTintColor(IconArrowButton, (Color)(newValue ? CoreColors.TextSecondary : CoreColors.TextDisabled));
            UpdateTitleColor();
            UpdateValueColor();
            UpdateBackgroundColor();
        }

        private void OnIsEnabledAllPropertyChanged(bool oldValue, bool newValue)
        {
            // Only opacity changes here; taps are blocked separately, by the IsEnabledAll check in
            // OnTapped.
            Opacity = IsEnabledAll ? 1 : 0.5;
        }

        private void OnIsClearVisiblePropertyChanged(bool oldValue, bool newValue)
        {
            UpdateVisualState();
        }

        private void OnErrorColorPropertyChanged(Color oldValue, Color newValue)
        {
            ErrorLabel.TextColor = newValue;
        }
    }
}
