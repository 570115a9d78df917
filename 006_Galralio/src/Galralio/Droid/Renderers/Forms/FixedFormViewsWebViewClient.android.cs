/*
 * Extends the Xamarin.Forms WebView client so that page-start, page-finish and both error
 * callbacks reach the base class only while the WebView, this client and the renderer all still
 * pass IsAlive. Callbacks that arrive after any of the three is gone are silently dropped. After
 * each visited-history update, a renderer that is a CustomWebViewRenderer is asked to refresh its
 * back-navigation state.
 */
using System;
using System.ComponentModel;
using Android.Graphics;
using Android.Webkit;
using Galralio.Droid.Extensions;
using Xamarin.Forms.Platform.Android;

namespace Galralio.Droid.Renderers.Forms;

/// <inheritdoc />
/// <summary>
/// Device ownership fix
/// https://github.com/xamarin/Xamarin.Forms/issues/9430#issuecomment-662877134
/// </summary>
public class FixedFormsWebViewClient : FormsWebViewClient
{
    /// <summary>
    /// The renderer is set only by the public constructor, and the JNI constructor leaves it
    /// unassigned.
    /// </summary>
    private readonly WebViewRenderer _renderer;

    /// <inheritdoc />
    public FixedFormsWebViewClient(WebViewRenderer renderer) : base(renderer)
    {
        _renderer = renderer;
    }

    /// <inheritdoc />
    protected FixedFormsWebViewClient(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(
        javaReference, transfer)
    {
    }

    /// <inheritdoc />
    public override void OnPageStarted(WebView view, string url, Bitmap favicon)
    {
        if (Alive(view))
        {
            base.OnPageStarted(view, url, favicon);
        }
    }

    /// <inheritdoc />
    public override void OnPageFinished(WebView view, string url)
    {
        if (Alive(view))
        {
            base.OnPageFinished(view, url);
        }
    }

    /// <inheritdoc />
    public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
    {
        if (Alive(view))
        {
            base.OnReceivedError(view, request, error);
        }
    }

    /// <inheritdoc />
    [Obsolete("OnReceivedError is obsolete as of version 2.3.0. This method was deprecated in API level 23.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
    {
        if (Alive(view))
        {
            base.OnReceivedError(view, errorCode, description, failingUrl);
        }
    }

    /// <summary>
    /// The history update always goes to the base without the liveness check, and the as-cast turns
    /// the refresh into a no-op for renderers that are not CustomWebViewRenderer.
    /// </summary>
    public override void DoUpdateVisitedHistory(WebView view, string url, bool isReload)
    {
        base.DoUpdateVisitedHistory(view, url, isReload);
        (_renderer as CustomWebViewRenderer)?.UpdateCanGoBack();
    }

    private bool Alive(WebView view)
    {
        // All three must be alive, and the && chain stops at the first one that is not, so the
        // later checks are skipped.
        return view.IsAlive() && this.IsAlive() && _renderer.IsAlive();
    }
}
