using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.View;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;
using ConstraintLayout = AndroidX.ConstraintLayout.Widget.ConstraintLayout;
using Point = Xamarin.Forms.Point;
using Rectangle = Xamarin.Forms.Rectangle;

namespace Galralio.Droid.Extensions;

public static class ViewExtensions
{
    /// <summary>
    /// Adds a border to the given Android View with optional rounded corners.
    /// </summary>
    public static GradientDrawable AddBorder(
        this Android.Views.View view,
        float borderRadius,
        float widthBorder,
        Color borderColor,
        float dashWidth,
        float dashGap,
        Color backgroundColor)
    {
        // Uses the same radius for all four corners and delegates to the per-corner overload.
        return view.AddBorder(borderRadius, borderRadius, borderRadius, borderRadius, widthBorder, borderColor, dashWidth, dashGap, backgroundColor);
    }
    
    /// <summary>
    /// Replaces the view's background with a new drawable filled with backgroundColor and stroked
    /// with borderColor. The drawable is returned so callers can adjust it later. The stroke width
    /// is truncated to whole pixels, so 1.8 becomes 1.
    /// </summary>
    public static GradientDrawable AddBorder(
        this Android.Views.View view,
        float topLeftRadius,
        float topRightRadius,
        float bottomLeftRadius,
        float bottomRightRadius,
        float widthBorder,
        Color borderColor,
        float dashWidth,
        float dashGap,
        Color backgroundColor)
    {
        var gradientDrawable = new GradientDrawable();
        gradientDrawable.SetColor(backgroundColor.ToArgb());
        // The stroke is dashed only when both dash width and gap are positive; otherwise it is
        // solid.
        if (dashWidth > 0 && dashGap > 0)
        {
            gradientDrawable.SetStroke((int)widthBorder, borderColor, dashWidth, dashGap);
        }
        else
        {
            gradientDrawable.SetStroke((int)widthBorder, borderColor);
        }

        // Each corner gets equal x and y radii, so every corner is a circular arc.
        gradientDrawable.SetCornerRadii(
            new[]
            {
                topLeftRadius, topLeftRadius, 
                topRightRadius, topRightRadius,
                bottomRightRadius, bottomRightRadius,
                bottomLeftRadius, bottomLeftRadius
            });

        ViewCompat.SetBackground(view, gradientDrawable);

        return gradientDrawable;
    }

    /// <summary>
    /// Requests layout only when no layout pass is already running or pending, which avoids
    /// redundant requests. IsInLayout needs API 18; on older versions it is treated as false.
    /// </summary>
    internal static void MaybeRequestLayout(this Android.Views.View view)
    {
        var isInLayout = false;

        if ((int)Build.VERSION.SdkInt >= 18)
            isInLayout = view.IsInLayout;

        if(isInLayout || view.IsLayoutRequested)
            return;
        
        view.RequestLayout();
    }


    /// <summary>
    /// Converts a <see cref="Xamarin.Forms.View"/> component to its Native equivalent (default: <see cref="Android.Views.View"/>)
    /// </summary>
    /// <param name="size">Size of the component</param>
    /// <param name="context">Component context (default: <see cref="Android.Content.Context"/>)</param>
    /// <returns>
    /// An Android View that represents the passed component
    /// </returns>
    public static Android.Views.View ConvertFormsToNativeView(this Xamarin.Forms.View view, Size size, Android.Content.Context context = null)
    {
        // Convert Xamarin.Forms.View to a platform specific renderer
        var renderer = Platform.CreateRendererWithContext(view, context ?? MainActivity.CurrentActivity);

        // Associate and provide information to the newly created renderer based on the Forms Element (Xamarin.Forms.View)
        Platform.SetRenderer(view, renderer);
        // Lays the Forms element out at the origin with the given size, so the renderer has bounds
        // before its native view is used.
        renderer.Element.Layout(new Rectangle(new Point(0, 0), size));

        // The native view fills its parent in both directions.
        renderer.View.LayoutParameters = new ConstraintLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
        renderer.UpdateLayout();

        return renderer.View;
    }

    /// <summary>
    /// Sets the padding of a native Android view according to a <see cref="Xamarin.Forms.Thickness"/> object, scaled to device pixels.
    /// </summary>
    /// <param name="view">The native Android view to which the padding will be set.</param>
    /// <param name="padding">The padding thickness to be applied.</param>
    public static void SetThicknessAsPadding(this Android.Views.View view, Thickness padding)
    {
        // Each edge is converted from dp to device pixels on its own.
        view.SetPadding(
            padding.Left.DpToPx(),
            padding.Top.DpToPx(), 
            padding.Right.DpToPx(),
            padding.Bottom.DpToPx());
    }
}
