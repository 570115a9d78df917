/*
 * Restricts the entry to the digits 0 to 9 on top of the plain entry setup, so no sign, decimal
 * point or space can be typed.
 */
using Android.Content;
using Android.Text.Method;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Galralio.Views.Controls.OnlyDigitsEntry), typeof(Galralio.Droid.Renderers.OnlyDigitsEntryRenderer))]

namespace Galralio.Droid.Renderers
{
    public class OnlyDigitsEntryRenderer : PlainEntryRenderer
    {
        public OnlyDigitsEntryRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            if (Control == null)
                return;

            // Applied after base.OnElementChanged, so it replaces the numeric input type the base
            // may have set with signed or decimal flags.
            Control.KeyListener = DigitsKeyListener.GetInstance("0123456789");
            Control.InputType = Android.Text.InputTypes.ClassNumber;
        }
    }
}
