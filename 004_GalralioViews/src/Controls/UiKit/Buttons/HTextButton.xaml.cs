/*
 * Provides a button that shows a main text line and an optional secondary line between optional
 * leading and trailing views. Each setting is a bindable property. The constructor pushes the
 * initial values into the named child views through the Update methods. After that,
 * OnPropertyChanged sends each changed property name to the matching Update method. Leading and
 * trailing views skip that switch and go through their own property-changed callbacks. ButtonSize
 * sets the font sizes and the spacing between the two lines.
 */
using Galralio.Core;
using Galralio.Core.Common;
using Galralio.Exceptions.UiKit.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Galralio.Views.Controls.UiKit.Buttons
{
    public partial class HTextButton : Views.Controls.UiKit.Buttons.Base.HButtonBase
    {
        #region Bindable Properties

        /// <summary>
        /// Defaults to null, which UpdateTextLabel treats like an empty string by hiding the main
        /// label.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(HTextButton), null);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(HTextButton), Color.Default);

        public static readonly BindableProperty SecondaryTextProperty =
            BindableProperty.Create(nameof(SecondaryText), typeof(string), typeof(HTextButton), null);

        /// <summary>
        /// Applied to both the main and the secondary label, so the two lines always share one
        /// alignment.
        /// </summary>
        public static readonly BindableProperty HorizontalTextAlignmentProperty =
            BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(HTextButton), TextAlignment.Center);
        
        /// <summary>
        /// Unlike the other properties, this one is forwarded by a static propertyChanged callback
        /// rather than by the OnPropertyChanged switch.
        /// </summary>
        public static readonly BindableProperty LeadingContentProperty =
            BindableProperty.Create(nameof(LeadingContent), typeof(View), typeof(HTextButton), null, propertyChanged: OnLeadingContentChanged);

        public static readonly BindableProperty TrailingContentProperty =
            BindableProperty.Create(nameof(TrailingContent), typeof(View), typeof(HTextButton), null, propertyChanged: OnTrailingContentChanged);

        public static readonly BindableProperty AllowMultilinesProperty =
            BindableProperty.Create(nameof(AllowMultilines), typeof(bool), typeof(HTextButton), false);

        /// <summary>
        /// Defaults to true; the constructor copies this default into the inner layout's
        /// KeepContentInCenter.
        /// </summary>
        public static readonly BindableProperty KeepTextInCenterProperty =
            BindableProperty.Create(nameof(KeepTextInCenter), typeof(bool), typeof(HTextButton), true);

        #endregion

        #region Views

        /// <summary>
        /// Protected accessors let subclasses reach the named child views without touching the
        /// generated fields directly.
        /// </summary>
        protected StackLayout MainView => MainLayout;

        protected Label SecondaryTextView => SecondaryTextLabel;

        #endregion

        #region Properties

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public Color TextColor
        {
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        public string SecondaryText
        {
            get { return (string)GetValue(SecondaryTextProperty); }
            set { SetValue(SecondaryTextProperty, value); }
        }
        
        public TextAlignment HorizontalTextAlignment
        {
            get { return (TextAlignment)GetValue(HorizontalTextAlignmentProperty); }
            set { SetValue(HorizontalTextAlignmentProperty, value); }
        }

        public View LeadingContent
        {
            get { return (View)GetValue(LeadingContentProperty); }
            set { SetValue(LeadingContentProperty, value); }
        }

        public View TrailingContent
        {
            get { return (View)GetValue(TrailingContentProperty); }
            set { SetValue(TrailingContentProperty, value); }
        }

        public bool AllowMultilines
        {
            get { return (bool)GetValue(AllowMultilinesProperty); }
            set { SetValue(AllowMultilinesProperty, value); }
        }

        public bool KeepTextInCenter
        {
            get { return (bool)GetValue(KeepTextInCenterProperty); }
            set { SetValue(KeepTextInCenterProperty, value); }
        }

        #endregion

        /// <summary>
        /// InitializeComponent must run first because every Update call reads or writes child views
        /// it creates. The Update calls then sync default values, which raise no change
        /// notification on their own.
        /// </summary>
        public HTextButton()
        {
            InitializeComponent();

            UpdateTextAlignment();
            UpdateTextLabel();
            UpdateTextBreakMode();
            UpdateSecondaryTextLabel();
            UpdateKeepTextInCenter();
            UpdateSize();
        }

        /// <summary>
        /// Only the names listed here trigger work; LeadingContent and TrailingContent are handled
        /// by their own callbacks, and ButtonSize comes from the base class.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            switch (propertyName)
            {
                case nameof(HorizontalTextAlignment):
                    UpdateTextAlignment();
                    break;
                // Text and TextColor share one update because the color is written to both labels
                // together with the text.
                case nameof(Text):
                case nameof(TextColor):
                    UpdateTextLabel();
                    break;
                case nameof(SecondaryText):
                    UpdateSecondaryTextLabel();
                    break;
                case nameof(AllowMultilines):
                    UpdateTextBreakMode();
                    break;
                case nameof(KeepTextInCenter):
                    UpdateKeepTextInCenter();
                    break;
                case nameof(ButtonSize):
                    UpdateSize();
                    break;
            }
        }

        /// <summary>
        /// Virtual so subclasses can change how the secondary line is shown; it is hidden whenever
        /// SecondaryText is null or empty.
        /// </summary>
        protected virtual void UpdateSecondaryTextLabel()
        {
            SecondaryTextLabel.IsVisible = !string.IsNullOrEmpty(SecondaryText);
            SecondaryTextLabel.Text = SecondaryText;
        }

        /// <summary>
        /// Chooses sizes from ButtonSize and the device platform. For example, Medium on Android
        /// gives a 14 main font, a 12 secondary font and -1.5 spacing, which pulls the two lines
        /// closer. Any other size value throws HButtonSizeNotSupportedException, including when
        /// this runs from the constructor.
        /// </summary>
        protected virtual void UpdateSize()
        {
            double textSize;
            double secondaryTextSize;
            double mainLayoutSpacing;

            switch (ButtonSize)
            {
                case HButtonSize.Small:
                    textSize = 14;
                    secondaryTextSize = 10;
                    // This platform check goes through HProvider.Shared.DevicePlatform, whereas
                    // UpdateTextBreakMode uses Device.RuntimePlatform.
                    mainLayoutSpacing = HProvider.Shared.DevicePlatform == HDevicePlatform.Android ? -3 : -1;
                    break;
                case HButtonSize.Medium:
                    textSize = 14;
                    secondaryTextSize = 12;
                    mainLayoutSpacing = HProvider.Shared.DevicePlatform == HDevicePlatform.Android ? -1.5 : -0.5;
                    break;
                case HButtonSize.Large:
                    textSize = 16;
                    secondaryTextSize = 12;
                    mainLayoutSpacing = HProvider.Shared.DevicePlatform == HDevicePlatform.Android ? -2 : 0;
                    break;
                default:
                    throw new HButtonSizeNotSupportedException(ButtonSize);
            }

            TextLabel.FontSize = textSize;
            SecondaryTextLabel.FontSize = secondaryTextSize;
            MainLayout.Spacing = mainLayoutSpacing;
        }

        private void UpdateTextAlignment()
        {
            TextLabel.HorizontalTextAlignment = HorizontalTextAlignment;
            SecondaryTextLabel.HorizontalTextAlignment = HorizontalTextAlignment;
        }

        private void UpdateTextLabel()
        {
            TextLabel.IsVisible = !string.IsNullOrEmpty(Text);
            TextLabel.Text = Text;
            TextLabel.TextColor = TextColor;
            // The secondary line has no color property of its own and always follows TextColor.
            SecondaryTextLabel.TextColor = TextColor;
        }

        private void UpdateTextBreakMode()
        {
            // With AllowMultilines false, both labels get TailTruncation and MaxLines 1. With it
            // true, they get WordWrap and MaxLines -1 on Android or 0 on other platforms.
            LineBreakMode lineBreakMode = AllowMultilines ? LineBreakMode.WordWrap : LineBreakMode.TailTruncation;
            int maxLinesCount = AllowMultilines ? (Device.RuntimePlatform == Device.Android ? -1 : 0) : 1;

            TextLabel.MaxLines = maxLinesCount;
            TextLabel.LineBreakMode = lineBreakMode;

            SecondaryTextLabel.MaxLines = maxLinesCount;
            SecondaryTextLabel.LineBreakMode = lineBreakMode;
        }

        private void UpdateKeepTextInCenter()
        {
            MainTextButtonLayout.KeepContentInCenter = KeepTextInCenter;
        }

        /// <summary>
        /// Casts without a check, so this callback expects to be registered only on HTextButton.
        /// Only newValue is used; the old view is simply replaced in the layout's Leading slot.
        /// </summary>
        private static void OnLeadingContentChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var self = (HTextButton)bindable;

            self.MainTextButtonLayout.Leading = (View)newValue;
        }

        /// <summary>
        /// Mirrors OnLeadingContentChanged for the layout's Trailing slot.
        /// </summary>
        private static void OnTrailingContentChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var self = (HTextButton)bindable;

            self.MainTextButtonLayout.Trailing = (View)newValue;
        }
    }
}
