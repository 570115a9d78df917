/*
 * Removes the native entry's background and padding. For entries with a numeric keyboard, it picks
 * the Android input type from the EnableDecimalForNumeric platform-specific. SetKeyboard runs
 * again when either the keyboard or that flag changes.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Widget;
using Galralio.Views.Controls.Specifics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Galralio.Droid.Renderers
{
    public class PlainEntryRenderer : EntryRenderer
    {
        public PlainEntryRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            if (Control != null)
            {
                Control.SetBackgroundColor(Android.Graphics.Color.Transparent);
                Control.SetPadding(0, 0, 0, 0);
            }
            
            SetKeyboard();
        }
        
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == Entry.KeyboardProperty.PropertyName ||
                e.PropertyName == EntrySpecific.EnableDecimalForNumericProperty.PropertyName)
                SetKeyboard();
        }

        private void SetKeyboard()
        {
            if (Control == null || Element == null || Element.Keyboard != Keyboard.Numeric)
                return;
            
            var config = Element.On<Xamarin.Forms.PlatformConfiguration.Android>();
            // Decimal input is allowed when no Android configuration is available or the flag is
            // set; the signed flag is set in both cases.
            var enableDecimal = config == null || EntrySpecific.GetEnableDecimalForNumeric(config);

            Control.InputType = enableDecimal
                ? InputTypes.ClassNumber | InputTypes.NumberFlagDecimal | InputTypes.NumberFlagSigned
                : InputTypes.ClassNumber | InputTypes.NumberFlagSigned;
        }
    }
}
