/*
 * Adds optional leading and trailing images to the text button. Each image is shown only when its
 * source is set and not empty, is tinted through IconTintColorEffect, and is sized from
 * ButtonSize. The constructor hides both images and then runs the icon, color and size refreshes
 * once. After that, OnPropertyChanged reruns only the refreshes that the changed property affects.
 * Both icon colors default to Transparent, which means the icon follows TextColor.
 */
using System.Runtime.CompilerServices;
using Galralio.Effects;
using Xamarin.Forms;

namespace Galralio.Views.Controls.UiKit.Buttons
{
    public partial class HIconTextButton : HTextButton
    {
        #region Bindable Properties

        public static readonly BindableProperty LeadingIconProperty = BindableProperty.Create(
            "LeadingIcon",
            typeof(ImageSource),
            typeof(HIconTextButton));

        /// <summary>
        /// Transparent is the default and acts as a marker for "no own color": UpdateColors then
        /// tints the icon with TextColor.
        /// </summary>
        public static readonly BindableProperty LeadingIconColorProperty = BindableProperty.Create(
            "LeadingIconColor",
            typeof(Color),
            typeof(HFontIconTextButton),
            Color.Transparent);

        public static readonly BindableProperty TrailingIconProperty = BindableProperty.Create(
            "TrailingIcon",
            typeof(ImageSource),
            typeof(HIconTextButton));

        public static readonly BindableProperty TrailingIconColorProperty = BindableProperty.Create(
            "TrailingIconColor",
            typeof(Color),
            typeof(HIconTextButton),
            Color.Transparent);

        #endregion Bindable Properties

        #region Properties

        /// <summary>
        /// The converter lets XAML set the icon from a string, as Image.Source accepts.
        /// </summary>
        [TypeConverter(typeof(ImageSourceConverter))]
        public ImageSource LeadingIcon
        {
            get => (ImageSource) GetValue(LeadingIconProperty);
            set => SetValue(LeadingIconProperty, value);
        }

        public Color LeadingIconColor
        {
            get => (Color) GetValue(LeadingIconColorProperty);
            set => SetValue(LeadingIconColorProperty, value);
        }

        [TypeConverter(typeof(ImageSourceConverter))]
        public ImageSource TrailingIcon
        {
            get => (ImageSource) GetValue(TrailingIconProperty);
            set => SetValue(TrailingIconProperty, value);
        }

        public Color TrailingIconColor
        {
            get => (Color) GetValue(TrailingIconColorProperty);
            set => SetValue(TrailingIconColorProperty, value);
        }

        #endregion Properties

        public HIconTextButton()
        {
            InitializeComponent();

            LeadingIconImage.IsVisible = false;
            TrailingIconImage.IsVisible = false;

            UpdateIcons();
            UpdateColors();
            UpdateSize();
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Property changes raised before InitializeComponent has assigned the named images are
            // ignored. The constructor's own refresh calls cover that state afterwards.
            if (LeadingIconImage == null || TrailingIconImage == null)
            {
                return;
            }

            switch (propertyName)
            {
                // A style can change icons, colors and size together, so all three refreshes run.
                case nameof(Style):
                    UpdateColors();
                    UpdateIcons();
                    UpdateSize();
                    break;
                case nameof(LeadingIcon):
                case nameof(TrailingIcon):
                    UpdateIcons();
                    UpdateSize();
                    break;
                // TextColor is listed because it is the fallback tint for any icon whose own color
                // is Transparent.
                case nameof(TextColor):
                case nameof(LeadingIconColor):
                case nameof(TrailingIconColor):
                    UpdateColors();
                    break;
                case nameof(ButtonSize):
                    UpdateSize();
                    break;
                default:
                    break;
            }
        }

        private void UpdateIcons()
        {
            LeadingIconImage.Source = LeadingIcon;
            // An icon counts as present only when it is non-null and not IsEmpty. Otherwise its
            // image is hidden, so it takes no space in the layout.
            LeadingIconImage.IsVisible = LeadingIcon != null && !LeadingIcon.IsEmpty;

            TrailingIconImage.Source = TrailingIcon;
            TrailingIconImage.IsVisible = TrailingIcon != null && !TrailingIcon.IsEmpty;
        }

        private void UpdateColors()
        {
            // With LeadingIconColor left at Transparent and TextColor White, the icon is tinted
            // White. With LeadingIconColor set to Red, it is tinted Red. Choosing Transparent
            // explicitly therefore cannot make an icon transparent.
            IconTintColorEffect.SetTintColor(
                LeadingIconImage,
                LeadingIconColor != Color.Transparent ? LeadingIconColor : TextColor);

            IconTintColorEffect.SetTintColor(
                TrailingIconImage,
                TrailingIconColor != Color.Transparent ? TrailingIconColor : TextColor);
        }

        private void UpdateSize()
        {
            // Both images get the same width for the current ButtonSize. Their height is not set
            // here.
            var iconWidth = HButtonHelper.GetIconWidth(ButtonSize);

            LeadingIconImage.WidthRequest = iconWidth;
            TrailingIconImage.WidthRequest = iconWidth;
        }
    }
}
