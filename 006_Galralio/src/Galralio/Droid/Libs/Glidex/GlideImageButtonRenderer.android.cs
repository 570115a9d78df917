/*
 * Registers this renderer for every Xamarin.Forms ImageButton; its only change from the stock
 * renderer is calling the CancelGlide extension on disposal.
 */
using Android.Content;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.ImageButton), typeof(Galralio.Droid.Libs.Glidex.GlideImageButtonRenderer))]

namespace Galralio.Droid.Libs.Glidex;

/// <inheritdoc />
public class GlideImageButtonRenderer : ImageButtonRenderer
{
    /// <inheritdoc />
    public GlideImageButtonRenderer(Context context) : base(context)
    {
    }

    /// <inheritdoc />
    protected override void Dispose(bool disposing)
    {
        // CancelGlide runs before base disposal, while the renderer is still intact.
        this.CancelGlide();
        base.Dispose(disposing);
    }
}
