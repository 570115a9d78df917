/*
 * Hosts a 3-D Secure challenge in an Android WebView for the ThreeDSecureWebView element.
 * Initialize posts the parameter's Data to its AcsUrl. It also attaches a WebView client and a
 * JavaScript bridge, and the two share one term-page flag. The client sets that flag only when a
 * finished page's URL starts with the term URL or a second fixed prefix. It then injects script
 * that sends the page's HTML to the bridge, which runs Finish3DSecureCommand with it. If setup
 * fails, the same command runs with null.
 */
using Android.Content;
using Android.Webkit;
using Android.Views;
using Galralio.Views.Pages.Purchase;
using System;
using System.ComponentModel;
using Galralio.Core.Extensions;
using Galralio.Droid.Extensions;
using Xamarin.Forms.Platform.Android;
using Serilog;
using Galralio.Core.Common.Logger;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Galralio.Views.Pages.Purchase.ThreeDSecureWebView), typeof(Galralio.Droid.Renderers.ThreeDSecureWebViewRenderer))]

namespace Galralio.Droid.Renderers
{
    public class ThreeDSecureWebViewRenderer : ViewRenderer<ThreeDSecureWebView, WebView>
    {
        readonly ILogger _logger;

        public ThreeDSecureWebViewRenderer(Context context) : base(context)
        {
            _logger = this.Logger();
        }

        [Obsolete("This constructor is obsolete as of version 2.5. Please use ButtonRenderer(Context) instead.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ThreeDSecureWebViewRenderer()
        {
            _logger = this.Logger();
        }
        

        protected override WebView CreateNativeControl()
        {
            // Starts hidden; the client shows it once a non-term page finishes loading and hides
            // it again on the term page.
            var control = new WebView(Context)
            {
                Visibility = ViewStates.Gone
            };

            control.Settings.DomStorageEnabled = true;
            // JavaScript must stay enabled or the javascript: call injected in OnPageFinished
            // never reaches the bridge.
            control.Settings.JavaScriptEnabled = true;
            control.Settings.JavaScriptCanOpenWindowsAutomatically = true;

            return control;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<ThreeDSecureWebView> ev)
        {
            base.OnElementChanged(ev);

            // Nothing is set up when the renderer or its native view has already been released.
            if (!this.IsAlive() || (Control != null && Control.IsDisposed()))
            {
                return;
            }

            // The WebView is created only when none exists; a later element change reuses the
            // existing one.
            if (Control == null)
            {
                var control = CreateNativeControl();
                SetNativeControl(control);
            }

            if (ev.NewElement != null)
            {
                Initialize(ev.NewElement);
            }

        }

        void Initialize(ThreeDSecureWebView element)
        {
            // Stays false until the POST is issued, so invalid parameters and exceptions both end
            // in the finally block running Finish3DSecureCommand with null.
            bool isSuccess = false;

            try
            {
                var parameter = element.Parameter;

                // TermUrl is not checked here; a null TermUrl becomes an empty prefix in the
                // client, and an empty prefix matches every finished page.
                if ((parameter?.AcsUrl).IsUrl()
                    && parameter.Data.IsNotNullOrEmpty()
                    && Control.IsAlive())
                {
                    var bridge = new JavaScriptThreeDSecure(element?.Finish3DSecureCommand);
                    // The client and the JavaScript interface share this one bridge instance, so
                    // the flag the client sets is the one ProcessHtml reads.
                    Control.SetWebViewClient(new ThreeDSecureWebViewClient(parameter.TermUrl, bridge));
                    // The name must match window.JavaScriptThreeDSecure in the script injected by
                    // OnPageFinished.
                    Control.AddJavascriptInterface(bridge, "JavaScriptThreeDSecure");
                    Control.PostUrl(parameter.AcsUrl, parameter.Data);

                    isSuccess = true;
                }
                else
                {
                    _logger.Error("The parameter is invalid");
                }
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
            finally
            {
                if (!isSuccess)
                {
                    // The null argument stands in for the HTML that ProcessHtml would otherwise
                    // pass.
                    Element?.Finish3DSecureCommand?.Execute(null);
                }
            }
        }

        /// <summary>
        /// Android calls exported interface methods off the UI thread, while the client sets the
        /// flag on the UI thread, so the flag is volatile.
        /// </summary>
        private class JavaScriptThreeDSecure : Java.Lang.Object
        {
            readonly System.Windows.Input.ICommand _finish3DSecure;
            readonly ILogger _logger;
            volatile bool _isTermPage;

            public JavaScriptThreeDSecure(System.Windows.Input.ICommand finish3DSecure)
            {
                _logger = this.Logger();
                _finish3DSecure = finish3DSecure;
            }

            internal bool IsTermPage
            {
                set => _isTermPage = value;
            }
            
            [global::Android.Webkit.JavascriptInterface]
            [Java.Interop.Export("ProcessHtml")]
            public void ProcessHtml(string html)
            {
                if (!_isTermPage)
                {
                    _logger.Warning("3ds data received outside the term page, ignored");
                    return;
                }

                // Clearing the flag before executing means each term-page load delivers its HTML
                // at most once, and repeated calls are ignored.
                _isTermPage = false;
                _logger.Debug("3ds data: {Result}", html);
                _finish3DSecure?.Execute(html);
            }
        }

        private class ThreeDSecureWebViewClient : WebViewClient
        {
            readonly string _termUrl;
            readonly JavaScriptThreeDSecure _bridge;
        
            public ThreeDSecureWebViewClient(string termUrl, JavaScriptThreeDSecure bridge)
            {
                _termUrl = termUrl?.ToLowerInvariant() ?? string.Empty;
                _bridge = bridge;
            }

            public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
            {
                // Any new navigation drops the flag, so a result arriving after the term page is
                // left is ignored.
                _bridge.IsTermPage = false;
                base.OnPageStarted(view, url, favicon);
            }
            
            
            public override void OnPageFinished(WebView view, string url)
            {
                if (view.IsNotAlive())
                {
                    return;
                }
                
                url = url?.ToLowerInvariant();

                if (url?.StartsWith(_termUrl, StringComparison.Ordinal) == true || url?.StartsWith("https://carlistings.example/", StringComparison.Ordinal) == true)
                {
                    _bridge.IsTermPage = true;
                    view.Visibility = ViewStates.Gone;
                    // Reads the inner HTML of the first html element and hands it to ProcessHtml
                    // through the bridge.
                    view.LoadUrl("javascript:window.JavaScriptThreeDSecure.ProcessHtml(document.getElementsByTagName('html')[0].innerHTML);");
                }
                else
                {
                    _bridge.IsTermPage = false;
                    view.Visibility = ViewStates.Visible;
                }
            }
        }
    }
}
