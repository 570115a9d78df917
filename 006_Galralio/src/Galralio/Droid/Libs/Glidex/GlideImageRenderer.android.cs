/*
 * Registers this fast renderer for every Xamarin.Forms Image; the only override calls the
 * CancelGlide extension during disposal.
 */
using Android.Content;
using Xamarin.Forms.Platform.Android.FastRenderers;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.Image), typeof(Galralio.Droid.Libs.Glidex.GlideImageRenderer))]

namespace Galralio.Droid.Libs.Glidex;

/// <inheritdoc />
public class GlideImageRenderer : ImageRenderer
{
    /// <inheritdoc />
    public GlideImageRenderer(Context context) : base(context)
    {
    }

    /// <inheritdoc />
    protected override void Dispose(bool disposing)
    {
        // CancelGlide is called first, while base disposal has not yet torn the renderer down.
        this.CancelGlide();
        base.Dispose(disposing);
    }
}
