// Stand-in for Android.Webkit of Mono.Android: a web view without an engine. A load is reported
// to its client (page started, page finished) on the main loop; script is not run. A page served
// on this machine (the backend stand-in's) is read for its text; other hosts are not reached.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Webkit
{
	public partial class WebView : Android.Widget.FrameLayout
	{
		readonly Dictionary<string, Java.Lang.Object> javascriptInterfaces = new Dictionary<string, Java.Lang.Object>();
		readonly List<string> history = new List<string>();
		WebViewClient client = new WebViewClient();

		public WebView(Context context) : base(context) { }
		public WebView(Context context, IAttributeSet attrs) : base(context) { }
		protected WebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public WebSettings Settings { get; } = new WebSettings();
		public string Url { get; private set; }
		/// <summary>The text of the shown page, once read (tags taken out, a line each).</summary>
		public string Text { get; private set; }
		public string OriginalUrl => history.Count > 0 ? history[0] : null;
		public IReadOnlyDictionary<string, Java.Lang.Object> JavascriptInterfaces => javascriptInterfaces;
		public WebChromeClient WebChromeClient { get; private set; }

		public void SetWebViewClient(WebViewClient value) => client = value ?? new WebViewClient();
		public void SetWebChromeClient(WebChromeClient value) => WebChromeClient = value;
		public void AddJavascriptInterface(Java.Lang.Object obj, string interfaceName) => javascriptInterfaces[interfaceName] = obj;
		public void RemoveJavascriptInterface(string name) => javascriptInterfaces.Remove(name);

		public virtual void LoadUrl(string url) => LoadUrl(url, null);

		public virtual void LoadUrl(string url, IDictionary<string, string> additionalHttpHeaders)
		{
			// A URL starting with "javascript:" is dropped here without running anything, unlike
			// Android, which runs the script in the current page.
			if (url != null && url.StartsWith("javascript:", StringComparison.Ordinal))
				return;
			Navigate(url);
		}

		public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl) => Navigate(baseUrl ?? "about:blank");
		/// <summary>
		/// The data argument is ignored: the view goes to about:blank and Text stays empty, unlike
		/// Android, which shows the given data.
		/// </summary>
		public void LoadData(string data, string mimeType, string encoding) => Navigate("about:blank");
		public void PostUrl(string url, byte[] postData) => Navigate(url);
		/// <summary>
		/// The script is never run and the callback always gets the string "null", posted to the
		/// main loop.
		/// </summary>
		public void EvaluateJavascript(string script, IValueCallback resultCallback) => Post(() => resultCallback?.OnReceiveValue(new Java.Lang.String("null")));
		public bool CanGoBack() => history.Count > 1;
		public bool CanGoForward() => false;

		public void GoBack()
		{
			if (!CanGoBack())
				return;
			history.RemoveAt(history.Count - 1);
			var previous = history[history.Count - 1];
			history.RemoveAt(history.Count - 1);
			Navigate(previous);
		}

		/// <summary>
		/// There is no forward history in this stub: CanGoForward is always false and GoForward
		/// does nothing.
		/// </summary>
		public void GoForward() { }
		public void Reload() => Navigate(Url);
		public void StopLoading() { }
		public void ClearCache(bool includeDiskFiles) { }
		public void ClearHistory() => history.Clear();

		void Navigate(string url)
		{
			Post(() => {
				if (client.ShouldOverrideUrlLoading(this, new WebResourceRequest(url)))
					return;
				Url = url;
				Text = null;
				history.Add(url);
				client.OnPageStarted(this, url, null);
				// Read returns at its first await, so OnPageFinished below runs before the page
				// text arrives; Text is set in a later post, and only if Url is still this url.
				Read(url);
				client.OnPageFinished(this, url);
			});
		}

		static readonly System.Net.Http.HttpClient http = new System.Net.Http.HttpClient();

		async void Read(string url)
		{
			// Only loopback http or https pages are read; any other URL gives no text and no
			// OnReceivedError.
			if (!System.Uri.TryCreate(url, UriKind.Absolute, out var uri) || !uri.IsLoopback || !uri.Scheme.StartsWith("http", StringComparison.Ordinal))
				return;
			try {
				var html = await http.GetStringAsync(uri);
				var text = System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(html, "<[^>]+>", "\n"));
				Post(() => {
					if (Url == url)
						Text = text;
				});
			} catch (System.Net.Http.HttpRequestException) {
			}
		}
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed partial class JavascriptInterfaceAttribute : Attribute { }

	public partial class WebSettings : Java.Lang.Object
	{
		public bool JavaScriptEnabled { get; set; }
		public bool DomStorageEnabled { get; set; }
		public bool JavaScriptCanOpenWindowsAutomatically { get; set; }
		public bool AllowFileAccess { get; set; }
		public bool LoadWithOverviewMode { get; set; }
		public bool UseWideViewPort { get; set; }
		public bool BuiltInZoomControls { get; set; }
		public bool DisplayZoomControls { get; set; }
		public string UserAgentString { get; set; } = "Mozilla/5.0 (Linux; Android 13) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Mobile Safari/537.36";
		public MixedContentHandling MixedContentMode { get; set; }
		public bool SupportMultipleWindows { get; private set; }
		public void SetSupportMultipleWindows(bool support) => SupportMultipleWindows = support;
		public void SetSupportZoom(bool support) { }
	}

	public enum MixedContentHandling { AlwaysAllow = 0, NeverAllow = 1, CompatibilityMode = 2 }

	public interface IWebResourceRequest : IJavaObject
	{
		Android.Net.Uri Url { get; }
		bool IsForMainFrame { get; }
		string Method { get; }
		IDictionary<string, string> RequestHeaders { get; }
	}

	sealed class WebResourceRequest : Java.Lang.Object, IWebResourceRequest
	{
		public WebResourceRequest(string url) { Url = Android.Net.Uri.Parse(url ?? "about:blank"); }
		public Android.Net.Uri Url { get; }
		public bool IsForMainFrame => true;
		public string Method => "GET";
		public IDictionary<string, string> RequestHeaders { get; } = new Dictionary<string, string>();
	}

	public abstract partial class WebResourceError : Java.Lang.Object
	{
		public abstract ClientError ErrorCode { get; }
		public abstract Java.Lang.ICharSequence DescriptionFormatted { get; }
		public string Description => DescriptionFormatted?.ToString();
	}

	public enum ClientError { Unknown = -1, HostLookup = -2, Connect = -6, Timeout = -8, BadUrl = -12 }

	public partial class WebResourceResponse : Java.Lang.Object
	{
		public WebResourceResponse(string mimeType, string encoding, System.IO.Stream data) { MimeType = mimeType; Encoding = encoding; Data = data; }
		public string MimeType { get; }
		public string Encoding { get; }
		public System.IO.Stream Data { get; }
	}

	public partial class WebViewClient : Java.Lang.Object
	{
		public WebViewClient() { }
		protected WebViewClient(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }
		public virtual void OnPageFinished(WebView view, string url) { }
		public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => false;
		public virtual void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error) { }
		public virtual WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request) => null;
	}

	public partial class WebChromeClient : Java.Lang.Object
	{
	}

	public interface IValueCallback : IJavaObject
	{
		void OnReceiveValue(Java.Lang.Object value);
	}

	/// <summary>The browser's cookies, by URL.</summary>
	public partial class CookieManager : Java.Lang.Object
	{
		readonly Dictionary<string, List<string>> cookies = new Dictionary<string, List<string>>();

		public static CookieManager Instance { get; } = new CookieManager();

		public void SetAcceptCookie(bool accept) { }
		public void SetAcceptThirdPartyCookies(WebView webview, bool accept) { }

		static string Key(string url) => System.Uri.TryCreate(url, UriKind.Absolute, out var u) ? u.Host : url;

		public void SetCookie(string url, string value)
		{
			lock (cookies) {
				if (!cookies.TryGetValue(Key(url), out var list))
					cookies[Key(url)] = list = new List<string>();
				var name = value.Split('=')[0];
				list.RemoveAll(c => c.Split('=')[0] == name);
				// Only the name=value part is kept, by host: path, domain and expiry attributes
				// are dropped.
				list.Add(value.Split(';')[0]);
			}
		}

		public string GetCookie(string url)
		{
			lock (cookies)
				return cookies.TryGetValue(Key(url), out var list) && list.Count > 0 ? string.Join("; ", list) : null;
		}

		public void RemoveAllCookies(IValueCallback callback)
		{
			lock (cookies)
				cookies.Clear();
			callback?.OnReceiveValue(new Java.Lang.String("true"));
		}

		/// <summary>
		/// All cookies are removed, unlike Android, which removes only the session cookies.
		/// </summary>
		public void RemoveSessionCookies(IValueCallback callback) => RemoveAllCookies(callback);
		public void Flush() { }
	}
}
