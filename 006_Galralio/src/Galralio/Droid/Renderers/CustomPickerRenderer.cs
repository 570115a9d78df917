/*
 * Renders CustomPicker as a Forms picker with its native background and padding removed, and with
 * its Placeholder and PlaceholderColor shown as the native hint text and hint color.
 * OnElementChanged caches the element and applies the hint once; later placeholder changes reapply
 * it through OnElementPropertyChanged.
 */
using System.ComponentModel;

using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.AppCompat;

using Galralio.Droid.Renderers;

using Galralio.Views.Controls;

[assembly: ExportRenderer(typeof(CustomPicker), typeof(CustomPickerRenderer))]
namespace Galralio.Droid.Renderers
{
    public class CustomPickerRenderer : PickerRenderer
    {
        /// <summary>
        /// Cached on element change; null when the element is not a CustomPicker, which turns off
        /// the placeholder updates in OnElementPropertyChanged.
        /// </summary>
        private CustomPicker picker;

        public CustomPickerRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);

            // Nothing is set up when the element is being detached or no native control exists.
            if (e.NewElement == null || Control == null)
                return;

            picker = Element as CustomPicker;

            UpdatePickerPlaceholder();

            var gradientDrawable = new GradientDrawable();
            gradientDrawable.SetStroke(0, Android.Graphics.Color.Transparent);
            Control.SetBackground(gradientDrawable);
            Control.SetIncludeFontPadding(false);
            Control.SetBackgroundColor(Android.Graphics.Color.Transparent);
            Control.SetPadding(0, 0, 0, 0);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (picker != null)
            {
                // Either placeholder property changing reapplies both the hint text and its color.
                if (e.PropertyName == CustomPicker.PlaceholderProperty.PropertyName ||
                    e.PropertyName == CustomPicker.PlaceholderColorProperty.PropertyName)
                {
                    UpdatePickerPlaceholder();
                }
            }
        }

        private void UpdatePickerPlaceholder()
        {
            // A null Placeholder becomes an empty hint.
            Control.Hint = picker?.Placeholder ?? string.Empty;
            Control.SetHintTextColor(picker.PlaceholderColor.ToAndroid());
        }
    }
}
