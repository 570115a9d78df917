/*
 * Makes a native view measure itself at exactly the pixel size of the Forms element's current
 * Width and Height.
 */
using Android.Content;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;

namespace Galralio.Droid.Renderers.Forms;

public static class XFViewRenderer
{
    internal static void MeasureExactly(View control, VisualElement element, Context context)
    {
        if (control == null || element == null)
        {
            return;
        }

        var width = element.Width;
        var height = element.Height;

        // Zero or negative sizes, as an element has before layout, leave the control unmeasured.
        if (width <= 0 || height <= 0)
        {
            return;
        }

        // ToPixels scales device-independent units to pixels, and the int cast truncates, so 100.7
        // becomes 100.
        var widthPixels = (int) context.ToPixels(width);
        var heightPixels = (int) context.ToPixels(height);

        var widthSpec = MeasureSpecFactory.MakeMeasureSpec(widthPixels, MeasureSpecMode.Exactly);
        var heightSpec = MeasureSpecFactory.MakeMeasureSpec(heightPixels, MeasureSpecMode.Exactly);

        control.Measure(widthSpec, heightSpec);
    }
}
