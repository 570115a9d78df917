// Stand-in for the Glide image loader binding (Bumptech.Glide). No pixels: a load checks that
// its source can be had (an http(s) source is fetched, a file must exist), then hands the target
// a drawable sized as the request says, or a GlideException, on the main loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Widget;
using Bumptech.Glide.Load;
using Bumptech.Glide.Load.Engine;
using Bumptech.Glide.Request;
using Bumptech.Glide.Request.Target;
using Bumptech.Glide.Request.Transition;
using AView = Android.Views.View;

namespace Bumptech.Glide
{
	public sealed partial class Glide : Java.Lang.Object
	{
		static readonly Glide instance = new Glide();

		public static Glide Get(Context context) => instance;
		public static RequestManager With(Context context) => new RequestManager(context);
		public static RequestManager With(AView view) => new RequestManager(view.Context);
		/// <summary>
		/// Empty in this stub, so nothing is freed; Glide itself clears its memory cache here and
		/// its disk cache in the next call.
		/// </summary>
		public void ClearMemory() { }
		public void ClearDiskCache() { }
	}

	public sealed partial class RequestManager : Java.Lang.Object
	{
		internal RequestManager(Context context) { Context = context; }

		internal Context Context { get; }

		public RequestBuilder Load(string model) => new RequestBuilder(this, model);
		public RequestBuilder Load(Android.Net.Uri model) => new RequestBuilder(this, model?.ToString());
		public RequestBuilder Load(Java.IO.File model) => new RequestBuilder(this, model?.AbsolutePath);
		public RequestBuilder Load(Java.Lang.Object model) => new RequestBuilder(this, model?.ToString());
		public RequestBuilder Load(byte[] model) => new RequestBuilder(this, model);
		public RequestBuilder AsBitmap() => new RequestBuilder(this, null);
		public RequestBuilder AsDrawable() => new RequestBuilder(this, null);

		public void Clear(AView view)
		{
			if (view is ImageView imageView && RequestBuilder.Targets.TryGetValue(imageView, out var target))
				Clear(target);
		}

		public void Clear(ITarget target)
		{
			if (target == null)
				return;
			target.Request?.Clear();
			target.OnLoadCleared(null);
		}
	}

	public sealed partial class RequestBuilder : Java.Lang.Object
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
		internal static readonly System.Runtime.CompilerServices.ConditionalWeakTable<ImageView, ITarget> Targets = new System.Runtime.CompilerServices.ConditionalWeakTable<ImageView, ITarget>();

		readonly RequestManager manager;
		object model;
		readonly RequestOptions options = new RequestOptions();
		readonly List<IRequestListener> listeners = new List<IRequestListener>();

		internal RequestBuilder(RequestManager manager, object model)
		{
			this.manager = manager;
			this.model = model;
		}

		public RequestBuilder Load(string value) { model = value; return this; }
		public RequestBuilder Load(Android.Net.Uri value) { model = value?.ToString(); return this; }
		public RequestBuilder Apply(BaseRequestOptions requestOptions) { options.Merge(requestOptions); return this; }
		public RequestBuilder SetDiskCacheStrategy(DiskCacheStrategy strategy) { options.SetDiskCacheStrategy(strategy); return this; }
		public RequestBuilder Override(int width, int height) { options.Override(width, height); return this; }
		/// <summary>
		/// Placeholder, error, transition, thumbnail, cache-skip and crop settings are dropped in
		/// this stub: OnLoadStarted and OnLoadFailed always receive null, where Glide would show
		/// the placeholder and error drawables.
		/// </summary>
		public RequestBuilder Placeholder(int resourceId) => this;
		public RequestBuilder Placeholder(Drawable drawable) => this;
		public RequestBuilder Error(int resourceId) => this;
		public RequestBuilder Error(Drawable drawable) => this;
		public RequestBuilder Transition(TransitionOptions options) => this;
		public RequestBuilder Thumbnail(float sizeMultiplier) => this;
		public RequestBuilder SkipMemoryCache(bool skip) => this;
		public RequestBuilder CenterCrop() => this;
		public RequestBuilder FitCenter() => this;
		public RequestBuilder Listener(IRequestListener listener) { listeners.Clear(); if (listener != null) listeners.Add(listener); return this; }
		public RequestBuilder AddListener(IRequestListener listener) { if (listener != null) listeners.Add(listener); return this; }

		public ITarget Into(ImageView view)
		{
			var target = new DrawableImageViewTarget(view);
			Targets.AddOrUpdate(view, target);
			return Into(target);
		}

		public ITarget Into(ITarget target)
		{
			target.Request?.Clear();
			var request = new GlideRequest();
			target.Request = request;
			target.OnLoadStarted(null);
			Start(request, target);
			return target;
		}

		public ITarget Preload() => Into(new PreloadTarget());

		void Start(GlideRequest request, ITarget target)
		{
			var handler = new Handler(Looper.MainLooper);
			var source = model;
			Task.Run(async () => {
				Exception failure = null;
				try {
					await Fetch(source).ConfigureAwait(false);
				} catch (Exception e) {
					failure = e;
				}
				handler.Post(() => {
					if (request.IsCleared)
						return;
					if (failure != null) {
						var exception = new GlideException("Failed to load resource", failure);
						foreach (var l in listeners)
							if (l.OnLoadFailed(exception, source as Java.Lang.Object ?? new Java.Lang.String(source?.ToString() ?? "null"), target, false))
								return;
						target.OnLoadFailed(null);
						return;
					}
					var width = options.OverrideWidth > 0 ? options.OverrideWidth : 512;
					var height = options.OverrideHeight > 0 ? options.OverrideHeight : 512;
					// Glide decodes the fetched image and sizes it to the target, but this stub
					// hands over a blank bitmap of the override size, or 512 by 512 when no
					// override was set.
					var resource = new BitmapDrawable(manager.Context?.Resources, Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888));
					var modelObject = source as Java.Lang.Object ?? new Java.Lang.String(source?.ToString() ?? "");
					foreach (var l in listeners)
						if (l.OnResourceReady(resource, modelObject, target, DataSource.Remote, true))
							return;
					target.OnResourceReady(resource, null);
				});
			});
		}

		static async Task Fetch(object source)
		{
			switch (source) {
			case null:
				throw new ArgumentNullException("model", "Received null model");
			case byte[] bytes when bytes.Length > 0:
				return;
			case string text when text.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || text.StartsWith("https://", StringComparison.OrdinalIgnoreCase):
				using (var response = await http.GetAsync(text).ConfigureAwait(false))
					response.EnsureSuccessStatusCode();
				return;
			case string path when File.Exists(path.StartsWith("file://", StringComparison.Ordinal) ? new Uri(path).LocalPath : path):
				return;
			// Content and resource Uri strings end up here and fail, though Glide resolves them
			// through the content resolver and the app's resources.
			default:
				throw new FileNotFoundException("No such resource", source.ToString());
			}
		}
	}

	sealed class GlideRequest : Java.Lang.Object, IRequest
	{
		public bool IsCleared { get; private set; }
		public void Clear() => IsCleared = true;
	}

	sealed class PreloadTarget : CustomTarget
	{
		public override void OnResourceReady(Java.Lang.Object resource, ITransition transition) { }
		public override void OnLoadCleared(Drawable placeholder) { }
	}

	sealed class DrawableImageViewTarget : ImageViewTarget
	{
		public DrawableImageViewTarget(ImageView view) : base(view) { }
	}

	public abstract partial class TransitionOptions : Java.Lang.Object { }
}

namespace Bumptech.Glide.Load
{
	public sealed partial class DataSource : Java.Lang.Object
	{
		readonly string name;
		DataSource(string name) { this.name = name; }
		public static DataSource Local { get; } = new DataSource("LOCAL");
		public static DataSource Remote { get; } = new DataSource("REMOTE");
		public static DataSource DataDiskCache { get; } = new DataSource("DATA_DISK_CACHE");
		public static DataSource ResourceDiskCache { get; } = new DataSource("RESOURCE_DISK_CACHE");
		public static DataSource MemoryCache { get; } = new DataSource("MEMORY_CACHE");
		public override string ToString() => name;
	}
}

namespace Bumptech.Glide.Load.Engine
{
	public sealed partial class DiskCacheStrategy : Java.Lang.Object
	{
		readonly string name;
		DiskCacheStrategy(string name) { this.name = name; }
		public static DiskCacheStrategy All { get; } = new DiskCacheStrategy("ALL");
		public static DiskCacheStrategy None { get; } = new DiskCacheStrategy("NONE");
		public static DiskCacheStrategy Data { get; } = new DiskCacheStrategy("DATA");
		public static DiskCacheStrategy Resource { get; } = new DiskCacheStrategy("RESOURCE");
		public static DiskCacheStrategy Automatic { get; } = new DiskCacheStrategy("AUTOMATIC");
		public override string ToString() => name;
	}

	public partial class GlideException : Java.Lang.Exception
	{
		public GlideException(string message, Exception cause) : base(message + ": " + cause?.Message) { Cause = cause; }
		public Exception Cause { get; }
		/// <summary>
		/// Only the direct cause is listed here; Glide walks the cause chain to collect the
		/// innermost causes.
		/// </summary>
		public IList<Exception> RootCauses => Cause == null ? new Exception[0] : new[] { Cause };
		/// <summary>
		/// Writes to standard error in this stub, where Glide logs through Android's Log.
		/// </summary>
		public void LogRootCauses(string tag) => Console.Error.WriteLine($"W/{tag}: {Message}");
	}
}

namespace Bumptech.Glide.Load.Resource.Drawable
{
	public sealed partial class DrawableTransitionOptions : TransitionOptions
	{
		public static DrawableTransitionOptions WithCrossFade() => new DrawableTransitionOptions();
		public static DrawableTransitionOptions WithCrossFade(int duration) => new DrawableTransitionOptions();
	}
}

namespace Bumptech.Glide.Request
{
	public interface IRequest : Android.Runtime.IJavaObject
	{
		bool IsCleared { get; }
		void Clear();
	}

	public interface IRequestListener : Android.Runtime.IJavaObject
	{
		bool OnLoadFailed(GlideException p0, Java.Lang.Object p1, ITarget p2, bool p3);
		bool OnResourceReady(Java.Lang.Object p0, Java.Lang.Object p1, ITarget p2, DataSource p3, bool p4);
	}

	public abstract partial class BaseRequestOptions : Java.Lang.Object
	{
		internal int OverrideWidth { get; private set; }
		internal int OverrideHeight { get; private set; }
		internal DiskCacheStrategy Strategy { get; private set; } = DiskCacheStrategy.Automatic;

		internal void SetSize(int width, int height) { OverrideWidth = width; OverrideHeight = height; }
		internal void SetStrategy(DiskCacheStrategy strategy) { Strategy = strategy; }

		internal void Merge(BaseRequestOptions other)
		{
			if (other == null)
				return;
			if (other.OverrideWidth > 0 || other.OverrideHeight > 0)
				SetSize(other.OverrideWidth, other.OverrideHeight);
			Strategy = other.Strategy;
		}
	}

	public partial class RequestOptions : BaseRequestOptions
	{
		public RequestOptions Override(int width, int height) { SetSize(width, height); return this; }
		public RequestOptions Override(int size) => Override(size, size);
		public RequestOptions SetDiskCacheStrategy(DiskCacheStrategy strategy) { SetStrategy(strategy); return this; }
		public RequestOptions Placeholder(int resourceId) => this;
		public RequestOptions Placeholder(Android.Graphics.Drawables.Drawable drawable) => this;
		public RequestOptions Error(int resourceId) => this;
		public RequestOptions CenterCrop() => this;
		public RequestOptions FitCenter() => this;
		public RequestOptions CenterInside() => this;
		public RequestOptions SkipMemoryCache(bool skip) => this;
		public RequestOptions DontAnimate() => this;
		public RequestOptions Timeout(int timeoutMs) => this;
		public RequestOptions DontTransform() => this;
		public static RequestOptions CircleCropTransform() => new RequestOptions();
	}
}

namespace Bumptech.Glide.Request.Target
{
	public interface ITarget : Android.Runtime.IJavaObject
	{
		IRequest Request { get; set; }
		void OnLoadStarted(Android.Graphics.Drawables.Drawable placeholder);
		void OnLoadFailed(Android.Graphics.Drawables.Drawable errorDrawable);
		void OnResourceReady(Java.Lang.Object resource, ITransition transition);
		void OnLoadCleared(Android.Graphics.Drawables.Drawable placeholder);
	}

	public abstract partial class CustomTarget : Java.Lang.Object, ITarget
	{
		protected CustomTarget() { }
		/// <summary>
		/// The size is ignored here; Glide's CustomTarget reports it as the size to load at.
		/// </summary>
		protected CustomTarget(int width, int height) { }
		public IRequest Request { get; set; }
		public virtual void OnLoadStarted(Android.Graphics.Drawables.Drawable placeholder) { }
		public virtual void OnLoadFailed(Android.Graphics.Drawables.Drawable errorDrawable) { }
		public abstract void OnResourceReady(Java.Lang.Object resource, ITransition transition);
		public abstract void OnLoadCleared(Android.Graphics.Drawables.Drawable placeholder);
	}

	public abstract partial class ImageViewTarget : Java.Lang.Object, ITarget
	{
		protected ImageViewTarget(ImageView view) { View = view; }
		public ImageView View { get; }
		public IRequest Request { get; set; }
		public virtual void OnLoadStarted(Android.Graphics.Drawables.Drawable placeholder) => View.SetImageDrawable(placeholder);
		public virtual void OnLoadFailed(Android.Graphics.Drawables.Drawable errorDrawable) => View.SetImageDrawable(errorDrawable);
		public virtual void OnLoadCleared(Android.Graphics.Drawables.Drawable placeholder) => View.SetImageDrawable(placeholder);
		public virtual void OnResourceReady(Java.Lang.Object resource, ITransition transition) => SetResource(resource);
		protected virtual void SetResource(Java.Lang.Object resource) => View.SetImageDrawable(resource as Android.Graphics.Drawables.Drawable);
	}
}

namespace Bumptech.Glide.Request.Transition
{
	public interface ITransition : Android.Runtime.IJavaObject { }
}

namespace Bumptech.Glide.Util
{
	public partial class ViewPreloadSizeProvider : Java.Lang.Object
	{
		public ViewPreloadSizeProvider() { }
		/// <summary>
		/// Empty in this stub; Glide's provider reads the view's measured size for preloading.
		/// </summary>
		public void SetView(AView view) { }
	}
}
