/*
 * Converts between density-independent units and pixels using the display density of a given
 * context.
 */
using System;
using AndroidX.Annotations;
using Android.Content;

namespace Galralio.Droid.Extensions
{
    public static class DensityEx
    {
        public static float ToDroidPixels(this double dp, [NonNull] Context context)
        {
            // Adds 0.5 after scaling and does not truncate. For example, 10 dp at density 2 gives
            // 20.5, and FromDroidPixels(float) subtracts the 0.5 again, giving 10.
            return (float)((dp * context.Resources.DisplayMetrics.Density) + 0.5);
        }

        public static float FromDroidPixels(this float px, [NonNull] Context context)
        {
            return (float)Math.Round((px - 0.5f) / context.Resources.DisplayMetrics.Density, MidpointRounding.AwayFromZero);
        }

        public static float FromDroidPixels(this int px, Context context = null)
        {
            context ??= MainActivity.CurrentActivity;
            return (float)Math.Round(px / context.Resources.DisplayMetrics.Density, MidpointRounding.AwayFromZero);
        }
    }
}
