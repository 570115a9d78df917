/*
 * Each load is exposed as a task that ends on Glide's callback or on the caller's token, whichever
 * comes first. Uri and file sources become requests through one helper, and any other source gives
 * no request.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Request.Transition;
using Xamarin.Forms;

namespace Galralio.Droid.Libs.Glidex;

/// <summary>
/// Loads Forms image sources with Glide: into an image view (the view's earlier load is replaced),
/// or as a drawable; and cancels a view's load. A source Glide can't take (a stream, a font image)
/// leaves the view empty and gives no drawable.
/// </summary>
public static class GlideExtensions
{
    /// <summary>
    /// The task gives true once the image is shown and false if Glide clears the load; cancelling
    /// the token cancels the task but leaves the Glide request running.
    /// </summary>
    public static Task LoadViaGlideIntoImageView(this ImageView imageView, ImageSource source, CancellationToken token)
    {
        var manager = Glide.With(imageView.Context);
        var builder = CreateRequest(manager, source);

        if (builder == null)
        {
            manager.Clear(imageView);
            imageView.SetImageDrawable(null);
            return Task.CompletedTask;
        }

        var completion = new TaskCompletionSource<bool>();
        // The TrySet calls let the first outcome win, so a Glide callback that arrives after
        // cancellation is ignored.
        token.Register(() => completion.TrySetCanceled());

        builder.Into(new GlideImageViewTarget(imageView,
            resourceReady: (_, _) => completion.TrySetResult(true),
            loadCleared: _ => completion.TrySetResult(false)));

        return completion.Task;
    }

    /// <summary>
    /// Failure and clearing both give (null, null), so callers can't tell them apart from an
    /// unsupported source.
    /// </summary>
    public static Task<(Drawable? drawable, ITransition? transition)> LoadDrawableViaGlide(this Context context, ImageSource? source, CancellationToken token)
    {
        var builder = CreateRequest(Glide.With(context), source);

        if (builder == null)
        {
            return Task.FromResult<(Drawable?, ITransition?)>((null, null));
        }

        var completion = new TaskCompletionSource<(Drawable?, ITransition?)>();
        token.Register(() => completion.TrySetCanceled());

        builder.Into(new GlideCustomTarget(
            resourceReady: (drawable, transition) => completion.TrySetResult((drawable, transition)),
            loadCleared: _ => completion.TrySetResult((null, null)),
            loadFailed: _ => completion.TrySetResult((null, null))));

        return completion.Task;
    }

    public static void CancelGlide(this ImageView imageView)
    {
        // A view whose Java peer is already gone, shown by a zero handle, is skipped rather than
        // passed to Glide.
        if (imageView.Handle == IntPtr.Zero)
        {
            return;
        }

        Glide.With(imageView.Context).Clear(imageView);
    }

    /// <summary>
    /// A relative file name such as "a.png" is joined to AppContext.BaseDirectory, a rooted path is
    /// used as is, and a Uri is passed by its original string.
    /// </summary>
    private static RequestBuilder? CreateRequest(RequestManager manager, ImageSource? source)
    {
        return source switch
        {
            UriImageSource uri when uri.Uri != null => manager.Load(uri.Uri.OriginalString),
            FileImageSource file when !string.IsNullOrEmpty(file.File) => manager.Load(Path.IsPathRooted(file.File) ? file.File : Path.Combine(AppContext.BaseDirectory, file.File)),
            _ => null,
        };
    }
}
