/*
 * Wraps a back button whose background, text colour, opacity, glyph and font size can be set from
 * outside. Two bindable colour properties are declared with handlers that copy each new value onto
 * the button parts, while the opacity setter and SetButtonIcon write straight to them.
 */
using Galralio.Common.Helpers;
using Galralio.Core.ViewModels.Base;
using Galralio.Extensions.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Toolbar
{
    [XamlCompilation( XamlCompilationOptions.Compile )]
    public partial class TransparentToolbar
    {
        /// <summary>
        /// The lambda picks this instance's handler, which copies the new colour onto
        /// BackButtonBackground.
        /// </summary>
        public static readonly BindableProperty ButtonBackgroundColorProperty = "ButtonBackgroundColor".Create( ( TransparentToolbar c ) => c.ButtonBackgroundColorChanged, Color.Transparent );
        public static readonly BindableProperty StatusBarTextColorProperty = "StatusBarTextColor".Create( ( TransparentToolbar c ) => c.StatusBarTextColorChanged, Color.White );

        public TransparentToolbar()
        {
            InitializeComponent();
        }

        public Color ButtonBackgroundColor
        {
            get => ( Color ) GetValue( ButtonBackgroundColorProperty );
            set => SetValue( ButtonBackgroundColorProperty, value );
        }

        public double ButtonOpacity
        {
            // Write-only: the value goes straight to the background element and is not stored
            // here.
            set => BackButtonBackground.Opacity = value;
        }

        public Color StatusBarTextColor
        {
            get => ( Color ) GetValue( StatusBarTextColorProperty );
            set => SetValue( StatusBarTextColorProperty, value );
        }

        public void SetButtonIcon( string icon, double size = 24 )
        {
            // Any icon that is null, blank or not exactly one character, such as "ab", falls back
            // to the fixed default glyph.
            BackButton.Text = string.IsNullOrWhiteSpace( icon ) || icon.Length != 1 ? "\ue867" : icon;
            BackButton.FontSize = size;
        }

        private void ButtonBackgroundColorChanged( Color oldValue, Color newValue )
        {
            BackButtonBackground.BackgroundColor = newValue;
        }

        private void StatusBarTextColorChanged( Color oldValue, Color newValue )
        {
            BackButton.TextColor = newValue;
        }
    }
}
