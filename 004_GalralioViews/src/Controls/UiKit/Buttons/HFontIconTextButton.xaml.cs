/*
 * Builds a text button that can show a font-glyph icon label before and after its text, and keeps
 * those two labels in step with the button's own properties. Icon text, icon colour and icon size
 * are bindable properties. The constructor applies them once after the labels exist. After that,
 * OnPropertyChanged sends each property change to one or more of three update methods: icons,
 * colours and size. The colour and size updates fall back to the inherited TextColor and
 * ButtonSize when the icon-specific values are left at their defaults.
 */
using Galralio.Views.Controls.UiKit.Buttons.Base;
using System.Runtime.CompilerServices;
using Galralio.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls.UiKit.Buttons
{
    public partial class HFontIconTextButton : HTextButton
    {
        /// <summary>
        /// Glyph text for the left-hand icon label; a null or empty value hides that label.
        /// </summary>
        public static readonly BindableProperty LeadingIconProperty =
            BindableProperty.Create(
                nameof(LeadingIcon),
                typeof(string),
                typeof(HFontIconTextButton));

        public string LeadingIcon
        {
            get => (string)GetValue(LeadingIconProperty);
            set => SetValue(LeadingIconProperty, value);
        }

        /// <summary>
        /// Color.Default works as a marker meaning "use the button's TextColor", not as a real
        /// colour.
        /// </summary>
        public static readonly BindableProperty LeadingIconColorProperty =
            BindableProperty.Create(
                nameof(LeadingIconColor),
                typeof(Color),
                typeof(HFontIconTextButton),
                defaultValue: Color.Default);

        public Color LeadingIconColor
        {
            get => (Color)GetValue(LeadingIconColorProperty);
            set => SetValue(LeadingIconColorProperty, value);
        }

        public static readonly BindableProperty TrailingIconProperty =
            BindableProperty.Create(
                nameof(TrailingIcon),
                typeof(string),
                typeof(HFontIconTextButton));

        public string TrailingIcon
        {
            get => (string)GetValue(TrailingIconProperty);
            set => SetValue(TrailingIconProperty, value);
        }

        public static readonly BindableProperty TrailingIconColorProperty =
            BindableProperty.Create(
                nameof(TrailingIconColor),
                typeof(Color),
                typeof(HFontIconTextButton),
                defaultValue: Color.Default);

        public Color TrailingIconColor
        {
            get => (Color)GetValue(TrailingIconColorProperty);
            set => SetValue(TrailingIconColorProperty, value);
        }

        /// <summary>
        /// Zero, the default, or any negative value means "derive the font size from ButtonSize" in
        /// UpdateSize.
        /// </summary>
        public static readonly BindableProperty IconSizeProperty =
            BindableProperty.Create(
                nameof(IconSize),
                typeof(double),
                typeof(HFontIconTextButton),
                defaultValue: default(double));

        public double IconSize
        {
            get => (double)GetValue(IconSizeProperty);
            set => SetValue(IconSizeProperty, value);
        }

        public HFontIconTextButton()
        {
            // The labels are assigned here, so the updates below must run after this call rather
            // than before it.
            InitializeComponent();
            LeadingIconLabel.IsVisible = false;
            TrailingIconLabel.IsVisible = false;
            UpdateIcons();
            UpdateColors();
            UpdateSize();
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Property changes raised before InitializeComponent has assigned the labels are
            // ignored; the constructor applies every update once the labels exist.
            if (LeadingIconLabel is null || TrailingIconLabel is null)
                return;

            switch (propertyName)
            {
                // A style change can alter any of the inputs, so all three updates run.
                case nameof(Style):
                    UpdateColors();
                    UpdateIcons();
                    UpdateSize();
                    break;
                case nameof(LeadingIcon):
                case nameof(TrailingIcon):
                    UpdateIcons();
                    // The size update also runs for icon changes.
                    UpdateSize();
                    break;
                // TextColor is included because icons left at Color.Default take their colour from
                // it.
                case nameof(TextColor):
                case nameof(LeadingIconColor):
                case nameof(TrailingIconColor):
                    UpdateColors();
                    break;
                case nameof(ButtonSize):
                case nameof(IconSize):
                    UpdateSize();
                    break;
            }
        }

        private void UpdateIcons()
        {
            LeadingIconLabel.Text = LeadingIcon;
            // Visibility follows the text, so clearing an icon collapses its label instead of
            // leaving empty space.
            LeadingIconLabel.IsVisible = !string.IsNullOrEmpty(LeadingIcon);

            TrailingIconLabel.Text = TrailingIcon;
            TrailingIconLabel.IsVisible = !string.IsNullOrEmpty(TrailingIcon);
        }

        private void UpdateColors()
        {
            // For example, with LeadingIconColor left at Color.Default and TextColor red, the
            // leading icon is drawn red and keeps following later TextColor changes.
            LeadingIconLabel.TextColor = LeadingIconColor != Color.Default
                ? LeadingIconColor
                : TextColor;

            TrailingIconLabel.TextColor = TrailingIconColor != Color.Default
                ? TrailingIconColor
                : TextColor;
        }

        private void UpdateSize()
        {
            // With IconSize 20 the font size is 20. With IconSize 0 it becomes the helper's size
            // for the current ButtonSize. The width is taken from ButtonSize in both cases.
            var iconSize = IconSize > 0
                ? IconSize
                : HButtonHelper.GetIconSize(ButtonSize);
            var iconWidth = HButtonHelper.GetIconWidth(ButtonSize);

            LeadingIconLabel.FontSize = iconSize;
            TrailingIconLabel.FontSize = iconSize;
            LeadingIconLabel.WidthRequest = iconWidth;
            TrailingIconLabel.WidthRequest = iconWidth;
        }
    }
}
