/*
 * A button that shows a font glyph through IconLabel, whose text, color, font size and width
 * follow the Icon, IconColor, IconSize and ButtonSize properties. The constructor runs all three
 * update methods once after InitializeComponent. After that, OnPropertyChanged reruns only the one
 * that matches the changed property. Sizes come from HButtonHelper unless IconSize is set.
 */
using System.Runtime.CompilerServices;
using Galralio.Views.Controls.UiKit.Buttons.Base;
using Xamarin.Forms;

namespace Galralio.Views.Controls.UiKit.Buttons
{
    public partial class HFontIconButton : HButtonBase
    {
        public static readonly BindableProperty IconProperty = BindableProperty.Create(nameof(Icon), typeof(string), typeof(HFontIconButton));

        public static readonly BindableProperty IconColorProperty = BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(HFontIconButton), Color.Default);

        public static readonly BindableProperty IconSizeProperty = BindableProperty.Create(nameof(IconSize), typeof(double?), typeof(HFontIconButton));

        public string Icon
        {
            get => (string)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public Color IconColor
        {
            get => (Color)GetValue(IconColorProperty);
            set => SetValue(IconColorProperty, value);
        }

        /// <summary>
        /// Nullable so that leaving it unset falls back to the size table; the converter lets XAML
        /// give named font sizes as well as numbers.
        /// </summary>
        [TypeConverter(typeof(FontSizeConverter))]
        public double? IconSize
        {
            get => (double?)GetValue(IconSizeProperty);
            set => SetValue(IconSizeProperty, value);
        }

        public HFontIconButton()
        {
            // IconLabel must exist before the updates below touch it.
            InitializeComponent();

            UpdateIcon();
            UpdateColor();
            UpdateSize();
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            switch (propertyName)
            {
                case nameof(Icon):
                    UpdateIcon();
                    break;
                case nameof(IconColor):
                    UpdateColor();
                    break;
                // ButtonSize drives the label width and the default font size, so a change to it
                // also resizes.
                case nameof(IconSize):
                case nameof(ButtonSize):
                    UpdateSize();
                    break;
            }
        }

        private void UpdateIcon() => IconLabel.Text = Icon;

        private void UpdateColor() => IconLabel.TextColor = IconColor;

        private void UpdateSize()
        {
            // An explicit IconSize replaces only the font size, and the width always follows
            // ButtonSize: Medium with IconSize 30 gives font 30, width 20.
            IconLabel.FontSize = IconSize ?? HButtonHelper.GetIconSize(ButtonSize);
            IconLabel.WidthRequest = HButtonHelper.GetIconWidth(ButtonSize);
        }
    }
}
