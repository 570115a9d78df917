/*
 * Connects Xamarin.Forms image loading to Glide and supplies two Glide target types that pass
 * Glide's callbacks on to optional delegates. GlideImageViewHandler implements both the ImageView
 * and the Bitmap handler interfaces. Each of its methods logs the call and then hands the work to
 * the LoadViaGlideIntoImageView or LoadDrawableViaGlide extension. GlideCustomTarget receives a
 * loaded resource without showing it anywhere, while GlideImageViewTarget also puts it into its
 * ImageView. The Preserve attribute keeps the handler's members from being removed by the Android
 * linker.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Request.Target;
using Bumptech.Glide.Request.Transition;
using Galralio.Core.Common.Logger;
using Serilog;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Galralio.Droid.Libs.Glidex;

/// <inheritdoc />
[Android.Runtime.Preserve(AllMembers = true)]
public class GlideImageViewHandler : IImageViewHandler, IImageSourceHandler
{
	/// <summary>
	/// The logger comes from the Logger extension in the constructor and is used only for debug
	/// traces of construction and calls.
	/// </summary>
	private readonly ILogger _logger;

	public GlideImageViewHandler()
	{
		_logger = this.Logger();
		_logger.Debug("IImageViewHandler of type `{Type}`, instance created", GetType());
	}

	/// <inheritdoc />
	public Task LoadImageAsync(ImageSource source, ImageView imageView, CancellationToken token = new())
	{
		_logger.Debug("IImageViewHandler of type `{Type}`, `{Method}` called", GetType(), nameof(LoadImageAsync));
		// The extension's task is returned without awaiting it, so completion, cancellation and
		// failure all reach the caller unchanged.
		return imageView.LoadViaGlideIntoImageView(source, token);
	}

	/// <inheritdoc />
	public async Task<Bitmap?> LoadImageAsync(ImageSource? source, Context context, CancellationToken token = new())
	{
		_logger.Debug("IImageSourceHandler of type `{Type}`, `{Method}` called", GetType(), nameof(LoadImageAsync));
		// LoadDrawableViaGlide returns a tuple, and only its drawable element is used here.
		var tuple = await context.LoadDrawableViaGlide(source, token);
		var drawable = tuple.drawable;
		// A null result or a drawable that is not a BitmapDrawable gives a null Bitmap rather than
		// an exception.
		return (drawable as Android.Graphics.Drawables.BitmapDrawable)?.Bitmap;
	}
}

/// <inheritdoc />
public class GlideCustomTarget : CustomTarget
{
    /// <summary>
    /// Each callback is optional, and a null delegate means that Glide event is ignored.
    /// </summary>
    private readonly Action<Android.Graphics.Drawables.Drawable?, ITransition?>? _resourceReady;
    private readonly Action<Android.Graphics.Drawables.Drawable?>? _loadCleared;
    private readonly Action<Android.Graphics.Drawables.Drawable?>? _loadFailed;

    /// <inheritdoc />
    public GlideCustomTarget(Action<Android.Graphics.Drawables.Drawable?, ITransition?>? resourceReady = null,
		Action<Android.Graphics.Drawables.Drawable?>? loadCleared = null,
		Action<Android.Graphics.Drawables.Drawable?>? loadFailed = null)
    {
	    _resourceReady = resourceReady;
	    _loadCleared = loadCleared;
	    _loadFailed = loadFailed;
    }

    /// <inheritdoc />
    public override void OnResourceReady(Java.Lang.Object resource, ITransition? transition)
    {
	    // Glide hands over a Java object, and if it is not a Drawable the cast yields null and the
	    // callback still receives that null.
	    var drawable = resource as Android.Graphics.Drawables.Drawable;
	    _resourceReady?.Invoke(drawable, transition);
    }

    /// <inheritdoc />
    public override void OnLoadCleared(Android.Graphics.Drawables.Drawable? p0)
    {
	    // The drawable from Glide, which may be null, is passed on unchanged.
	    _loadCleared?.Invoke(p0);
    }

    /// <inheritdoc />
    public override void OnLoadFailed(Android.Graphics.Drawables.Drawable? errorDrawable)
    {
	    // The callback receives Glide's error drawable, which may be null.
	    _loadFailed?.Invoke(errorDrawable);
    }
}

/// <inheritdoc />
public class GlideImageViewTarget : ImageViewTarget
{
    /// <summary>
    /// The view is kept so that SetResource can write into it directly.
    /// </summary>
    private readonly ImageView _view;
    private readonly Action<Android.Graphics.Drawables.Drawable?, ITransition?>? _resourceReady;
    private readonly Action<Android.Graphics.Drawables.Drawable?>? _loadCleared;

    /// <inheritdoc />
    public GlideImageViewTarget(ImageView view,
	    Action<Android.Graphics.Drawables.Drawable?, ITransition?>? resourceReady = null,
	    Action<Android.Graphics.Drawables.Drawable?>? loadCleared = null) : base(view)
    {
	    _view = view;
	    _resourceReady = resourceReady;
	    _loadCleared = loadCleared;
    }

    /// <inheritdoc />
    public override void OnResourceReady(Java.Lang.Object resource, ITransition? transition)
    {
	    // Base handling runs before the callback, so ImageViewTarget finishes its own work before
	    // the delegate sees the drawable.
	    base.OnResourceReady(resource, transition);
	    var drawable = resource as Android.Graphics.Drawables.Drawable;
	    _resourceReady?.Invoke(drawable, transition);
    }

    /// <inheritdoc />
    public override void OnLoadCleared(Android.Graphics.Drawables.Drawable? p0)
    {
	    // Base clearing runs first, and the callback follows it.
	    base.OnLoadCleared(p0);
	    _loadCleared?.Invoke(p0);
    }

    /// <inheritdoc />
    protected override void SetResource(Java.Lang.Object? p0)
    {
	    // This is the ImageViewTarget hook that displays the resource, and a null or non-Drawable
	    // resource sets a null drawable.
	    _view.SetImageDrawable(p0 as Android.Graphics.Drawables.Drawable);
    }
}
