/*
 * Renders the shared BlurImage control through the Glide-based image renderer and supplies a Glide
 * target that blurs a loaded bitmap into that renderer. The renderer ignores null drawables. The
 * nested target checks that the renderer is still alive before it hands the bitmap to Blurry,
 * which writes the blurred result back into the renderer as its image.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Bumptech.Glide.Request.Target;
using Bumptech.Glide.Request.Transition;
using Galralio.Core.Extensions;
using Galralio.Droid.Extensions;
using Galralio.Droid.Libs.Glidex;
using Galralio.Extensions;
using JP.Sybedex.Blurry;
using Java.Lang;
using Xamarin.Forms.Internals;
using Object = Java.Lang.Object;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Galralio.Views.Controls.BlurImage), typeof(Galralio.Droid.Renderers.BlurImageRenderer))]

namespace Galralio.Droid.Renderers;

public class BlurImageRenderer : GlideImageRenderer
{
    public BlurImageRenderer(Context context) : base(context)
    {
        
    }

    /// <summary>
    /// Null drawables are dropped rather than passed on, so the image already shown stays in place
    /// instead of being cleared.
    /// </summary>
    public override void SetImageDrawable(Drawable drawable)
    {
        if (drawable != null)
        {
            base.SetImageDrawable(drawable);
        }
    }

    public class BlurTarget : CustomTarget
    {
        private readonly BlurImageRenderer _imageView;

        public BlurTarget(BlurImageRenderer imageView)
        {
            _imageView = imageView;
        }

        public override void OnResourceReady(Object resource, ITransition transition)
        {
            // Bails out when the resource is not a BitmapDrawable holding a bitmap, or when the
            // renderer has been disposed, so nothing is drawn into a view that is gone.
            if (resource is not BitmapDrawable { Bitmap: { } } bitmapDrawable ||
                _imageView.IsDisposed())
            {
                return;
            }
            
            // Radius 10 sets the blur strength, and Sampling 2 downscales the source by a factor
            // of two before blurring.
            Blurry.With(_imageView.Context)
                .Radius(10)
                .Sampling(2)
                .From(bitmapDrawable.Bitmap)
                .Into(_imageView);
        }

        public override void OnLoadCleared(Drawable p0)
        {
        }
    }
}
