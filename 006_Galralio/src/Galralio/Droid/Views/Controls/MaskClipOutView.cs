/*
 * Paints the view's content everywhere except one rounded rectangle. Clip stores that rectangle,
 * grown by the padding and converted from dp to pixels, then asks for a redraw. Draw cuts the
 * shape out of the canvas before the base view paints.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Galralio.Droid.Extensions;
using Xamarin.Forms;

namespace Galralio.Droid.Views.Controls;

/// <summary>
/// This view draws over its whole area except the provided rectangle, which stays exposed.
/// </summary>
public class MaskClipOutView : Android.Views.View
{
    public MaskClipOutView(Context context)
       : base(context)
    {
    }

    public MaskClipOutView(Context context, IAttributeSet attrs)
       : base(context, attrs)
    {
    }

    public MaskClipOutView(Context context, IAttributeSet attrs, int defStyle)
       : base(context, attrs, defStyle)
    {
    }

    private ClipData _clipData;

    /// <summary>
    /// Provide a rectangle to expose (stop drawing over).
    /// </summary>
    public void Clip(Rectangle rect, Thickness padding, float radius = 0.0f)
    {
        // Padding grows the rectangle outward on each side: a left edge at 10 with left padding 4
        // becomes 6 dp before conversion.
        _clipData = new ClipData
        {
            Rect = new RectF(
                (rect.Left - padding.Left).DpToPxF(),
                (rect.Top - padding.Top).DpToPxF(),
                (rect.Right + padding.Right).DpToPxF(),
                (rect.Bottom + padding.Bottom).DpToPxF()),
            Radius = radius.DpToPxF()
        };
        // The new data is stored either way, so a later draw still uses it.
        if (this.IsAlive())
        {
            Invalidate();
        }
    }

    public override void Draw(Canvas canvas)
    {
        if (_clipData is not null)
        {
            var clip = new Path();
            clip.AddRoundRect(_clipData.Rect, _clipData.Radius, _clipData.Radius, Path.Direction.Cw);
            // ClipOutPath exists from API level 26; older levels get the same cut-out from a
            // Difference clip.
            if ((int)Build.VERSION.SdkInt >= 26)
            {
                canvas.ClipOutPath(clip);
            }
            else
            {
                // Support older API levels
                canvas.ClipPath(clip, Android.Graphics.Region.Op.Difference);
            }
        }
        // Drawing runs after clipping, so nothing lands inside the exposed shape.
        base.Draw(canvas);
    }

    class ClipData
    {
        public RectF Rect;
        public float Radius;
    }

}
