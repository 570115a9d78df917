/*
 * Connects Android views to the shared tooltip service. Tags are registered with callbacks that
 * compute screen bounds in dp on each call. The helpers measure the globally visible rectangle of
 * a view or of its text, optionally recentered to a given size or height. They return an empty
 * rectangle when the view is not alive or not visible, and ApplyPadding grows a rectangle outward.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using System;
using System.Drawing;
using Galralio.Core.IoC.Base;
using Galralio.Core.Services.Platform;
using Galralio.Droid.Extensions;
using Xamarin.Forms;
using Size = Xamarin.Forms.Size;
using View = Android.Views.View;
using Rect = Android.Graphics.Rect;

namespace Galralio.Droid.Utils;

public static class TooltipUtils
{
    public static void Register(string tag, Func<View> viewProvider)
    {
        var tooltipService = BaseCompositionRoot.Container.Resolve<ITooltipService>();

        // The view provider runs each time the service asks for bounds, not at registration, so it
        // sees the view as it is at that moment.
        tooltipService?.RegisterTag(tag, () => GetViewBounds(viewProvider.Invoke()));
    }

    public static void Register(string tag, Func<RectangleF> boundsProvider)
    {
        var tooltipService = BaseCompositionRoot.Container.Resolve<ITooltipService>();

        tooltipService?.RegisterTag(tag, boundsProvider);
    }

    public static void Unregister(string tag)
    {
        var tooltipService = BaseCompositionRoot.Container.Resolve<ITooltipService>();

        tooltipService?.UnregisterTag(tag);
    }
    
    public static RectangleF GetViewBounds(View view)
    {
        if (view.IsNotAlive()) return default;

        var location = new Rect();

        if (view.GetGlobalVisibleRect(location))
        {
            return new RectangleF(
                location.Left.PxToDp(),
                location.Top.PxToDp(),
                location.Width().PxToDp(),
                location.Height().PxToDp());
        }

        return default;
    }

    public static RectangleF GetTextBounds(TextView view, int start = 0, int length = 0)
    {
        if (view.IsNotAlive()) return default;
        if (view.Text is null || view.Paint is null) return default;

        // A length of 0 or less means the whole text.
        length = length > 0
            ? length
            : view.Text.Length;

        var textBounds = new Rect();

        view.Paint.GetTextBounds(view.Text, start, length - start, textBounds);

        var location = new Rect();

        if (view.GetGlobalVisibleRect(location))
        {
            // Only the text's measured width is used, widened by 4 dp on each side, while top and
            // height come from the view. For example, a view at left 100 dp holding text 50 dp
            // wide gives X 96 and width 58.
            return new RectangleF(
                location.Left.PxToDp() - 4f,
                location.Top.PxToDp(),
                textBounds.Width().PxToDp() + 8f,
                location.Height().PxToDp());
        }

        return default;
    }

    public static RectangleF GetTextBoundsFromCenterForHeight(
        TextView view,
        float height,
        int start = 0,
        int length = 0)
    {
        if (view.IsNotAlive()) return default;

        var textBounds = GetTextBounds(view, start, length);

        // Keeps the text box's X and width and centers a box of the requested height on its
        // vertical middle. A text box at Y 20 with height 30 and a requested height of 10 gives Y
        // 30.
        return new RectangleF(textBounds.X, textBounds.Y + textBounds.Height * 0.5f - height * 0.5f, textBounds.Width, height);
    }

    public static RectangleF GetViewBoundsFromCenterForSize(View view, Size size)
    {
        if (view.IsNotAlive()) return default;

        var location = new Rect();

        if (view.GetGlobalVisibleRect(location))
        {
            return new RectangleF(
                (float)(location.ExactCenterX().PxToDp() - size.Width * 0.5),
                (float)(location.ExactCenterY().PxToDp() - size.Height * 0.5),
                (float)size.Width,
                (float)size.Height);
        }

        return default;
    }

    public static RectangleF GetViewBoundsFromCenterForHeight(View view, float height)
    {
        if (view.IsNotAlive()) return default;

        var location = new Rect();

        if (view.GetGlobalVisibleRect(location))
        {
            return new RectangleF(
                location.Left.PxToDp(),
                (float)(location.ExactCenterY().PxToDp() - height * 0.5),
                location.Width().PxToDp(),
                height);
        }

        return default;
    }

    public static RectangleF ApplyPadding(this RectangleF rect, Thickness? padding)
    {
        // A null padding returns the rectangle unchanged. Otherwise, a padding of left 10 and top
        // 5 moves a rectangle at (100, 50) to (90, 45), and its width grows by left plus right.
        if (padding == null) return rect;

        var thickness = padding.Value;

        return new RectangleF(
            (float)(rect.Left - thickness.Left),
            (float)(rect.Top - thickness.Top),
            (float)(rect.Width + thickness.HorizontalThickness),
            (float)(rect.Height + thickness.VerticalThickness));
    }
}
