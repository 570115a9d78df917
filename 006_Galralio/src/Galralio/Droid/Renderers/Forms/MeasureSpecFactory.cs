/*
 * Splits and builds Android measure specs, in which the mode sits in the top two bits and the size
 * in the low thirty.
 */
using Android.Views;

namespace Galralio.Droid.Renderers.Forms;

/// <summary>
/// Fork of the Xamarin.Forms MeasureSpecFactory.
/// </summary>
internal static class MeasureSpecFactory
{
    public static int GetSize(int measureSpec)
    {
        // The mask covers bits 30 and 31, so a spec of Exactly (0x40000000) plus 300 gives 300.
        const int modeMask = 3 << 30;
        return measureSpec & ~modeMask;
    }

    public static int MakeMeasureSpec(int size, MeasureSpecMode mode)
    {
        // Addition only works while size stays below 2^30, since a larger size would carry into
        // the mode bits.
        return size + (int) mode;
    }
}
