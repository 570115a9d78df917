/*
 * Converts dp to pixels and back using the application context's display metrics, and maps a
 * boolean to a view visibility state. The conversions that return int truncate toward zero.
 */
using Android.App;
using Android.Util;
using Android.Views;

namespace Galralio.Droid.Extensions;

public static class SystemExtensions
{
    public static int DpToPx(this float dp)
    {
        // The cast drops the fraction: 1.5 dp at density 2.625 gives 3.9375, which is returned as
        // 3, while DpToPxF keeps 3.9375.
        var px = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, dp,
            global::Android.App.Application.Context.Resources.DisplayMetrics);
        return px;
    }

    public static int DpToPx(this int dp)
    {
        var px = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, dp,
            Application.Context.Resources.DisplayMetrics);
        return px;
    }

    public static float DpToPxF(this float dp)
    {
        var px = TypedValue.ApplyDimension(ComplexUnitType.Dip, dp,
            Application.Context.Resources.DisplayMetrics);
        return px;
    }

    public static int DpToPx(this double dp)
    {
        var px = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, (float)dp,
            Application.Context.Resources.DisplayMetrics);
        return px;
    }

    public static float DpToPxF(this double dp)
    {
        var px = TypedValue.ApplyDimension(ComplexUnitType.Dip, (float)dp,
            Application.Context.Resources.DisplayMetrics);
        return px;
    }

    public static float PxToDp(this int px)
    {
        return PxToDp((float)px);
    }

    public static float PxToDp(this float px)
    {
        // When the resources or metrics are missing, the density becomes 0 and the method returns
        // 0 instead of dividing by zero.
        var scale = Application.Context.Resources?.DisplayMetrics?.Density ?? 0.0f;
        if (scale == 0.0)
            return 0;

        return px / scale;
    }

    public static int Min(this int value, int other) => System.Math.Min(value, other);

    public static ViewStates ToViewStates(this bool b, bool invisible = false)
    {
        // True gives Visible. False gives Gone, or Invisible when invisible is set, so the view
        // keeps its space.
        return !b
            ? (invisible ? ViewStates.Invisible : ViewStates.Gone)
            : ViewStates.Visible;
    }
}
