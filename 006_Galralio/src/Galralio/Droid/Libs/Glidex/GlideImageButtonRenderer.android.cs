using Android.Content;
using Xamarin.Forms.Platform.Android;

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
        // Cancels this view's Glide load before base disposal releases it.
        this.CancelGlide();
        base.Dispose(disposing);
    }
}
