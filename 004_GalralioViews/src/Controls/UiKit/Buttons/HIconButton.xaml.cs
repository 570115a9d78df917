/*
 * Shows an image-only button whose Icon, IconColor and ButtonSize are copied onto the IconImage
 * element. The constructor applies all three once after the layout is loaded. After that,
 * OnPropertyChanged re-applies only the one that changed. Unlike the text variant, there is no
 * separate size property: only the image width is set, from ButtonSize.
 */
using Galralio.Effects;
using Galralio.Views.Controls.UiKit.Buttons.Base;
using Galralio.Extensions;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls.UiKit.Buttons
{
    public partial class HIconButton : HButtonBase
    {

        public static readonly BindableProperty IconProperty =
            BindableProperty.Create(
                nameof(Icon),
                typeof(ImageSource),
                typeof(HIconButton));

        /// <summary>
        /// The converter lets XAML give the icon as a plain string, which is turned into an
        /// ImageSource.
        /// </summary>
        [Xamarin.Forms.TypeConverter(typeof(ImageSourceConverter))]
        public ImageSource Icon
        {
            get => (ImageSource)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        /// <summary>
        /// The default is Transparent rather than Color.Default. Whatever value is set here is
        /// passed directly to SetTintColor.
        /// </summary>
        public static readonly BindableProperty IconColorProperty =
            BindableProperty.Create(
                nameof(IconColor),
                typeof(Color),
                typeof(HIconButton),
                defaultValue: Color.Transparent);

        public Color IconColor
        {
            get => (Color)GetValue(IconColorProperty);
            set => SetValue(IconColorProperty, value);
        }

        public HIconButton()
        {
            InitializeComponent();
            UpdateIcon();
            UpdateColor();
            UpdateSize();
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // IconImage is null until InitializeComponent runs, so changes raised earlier are
            // skipped; the constructor applies them afterwards.
            if (IconImage is null)
                return;
            switch (propertyName)
            {
                case nameof(Icon):
                    UpdateIcon();
                    break;
                case nameof(IconColor):
                    UpdateColor();
                    break;
                case nameof(ButtonSize):
                    UpdateSize();
                    break;
            }
        }

        private void UpdateIcon()
        {
            IconImage.Source = Icon;
        }

        private void UpdateColor()
        {
            IconImage.SetTintColor(IconColor);
        }

        private void UpdateSize()
        {
            // Only WidthRequest is set, so the height comes from the image layout rather than from
            // ButtonSize.
            IconImage.WidthRequest = HButtonHelper.GetIconWidth(ButtonSize);
        }
    }
}
