/*
 * Android renderer for the custom web view control that links page JavaScript to a C# callback. On
 * each element change it registers a BridgeJs object under the name "BridgeJs" on the native view.
 * After every page load the web view client injects a helper script, so page calls to
 * invokeCSharpAction(data) reach the element's CallbackAction on the main thread. The element's
 * SendContentAction is set to GetContent, which makes the page send its html markup back through
 * the same bridge. The native view adds app version and platform headers to LoadUrl(string)
 * requests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Android.Content;
using Android.Runtime;
using Android.Webkit;
using Galralio.Common;
using Galralio.Core;
using Galralio.Core.Common.Logger;
using Galralio.Droid.Extensions;
using Galralio.Droid.Renderers.Forms;
using Galralio.Plugin.PlatformHelper;
using Galralio.Views.Controls;
using Serilog;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using WebView = Xamarin.Forms.WebView;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Galralio.Views.Controls.CustomWebView), typeof(Galralio.Droid.Renderers.CustomWebViewRenderer))]

namespace Galralio.Droid.Renderers
{
    public class CustomWebViewRenderer : WebViewRenderer
    {
        /// <summary>
        /// Declared in the page after each load; it forwards its argument to the bridge's exported
        /// invokeAction method, so page code calls invokeCSharpAction instead of the interface.
        /// </summary>
        private const string JavascriptFunction = "function invokeCSharpAction(data){BridgeJs.invokeAction(data);}";

        /// <summary>
        /// Bridge for the current element. It is replaced on each element change and set to null on
        /// dispose; while it is null, SetActionJs does nothing.
        /// </summary>
        private BridgeJs _bridgeJs;

        public CustomWebViewRenderer(Context context) : base(context)
        {
        }

        public void UpdateCanGoBack()
        {
            // Element and a live native view are both needed, because ElementController goes
            // through Element.
            if (Element == null || Control.IsNotAlive())
            {
                return;
            }

            // Copies the native history state into the Forms element, so its CanGoBack matches
            // what the native view can do.
            ElementController.CanGoBack = Control.CanGoBack();
        }

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);
            // Does nothing when the new element is not a CustomWebView or Control is null.
            SetSupportMultipleWindows(e.NewElement, Control);

            if (e.OldElement != null)
            {
                // The old element's bridge is removed and its Cleanup runs, so it no longer
                // receives page callbacks.
                Control.RemoveJavascriptInterface(nameof(BridgeJs));
                Cleanup(e.OldElement);
            }

            if (e.NewElement is CustomWebView customWebView)
            {
                // One bridge per element. Later CallbackAction changes are pushed into it through
                // SetActionJs instead of creating a new bridge.
                _bridgeJs = new BridgeJs(customWebView.CallbackAction);
                Control.AddJavascriptInterface(_bridgeJs, nameof(BridgeJs));
                // Content requests answer asynchronously: the markup arrives later through
                // CallbackAction, not as a return value.
                customWebView.SendContentAction = GetContent;
            }

            if (Control?.Settings != null)
            {
                // The injected helper and the bridge both depend on script being enabled.
                Control.Settings.JavaScriptEnabled = true;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == nameof(CustomWebView.SupportMultipleWindows))
            {
                SetSupportMultipleWindows(Element, Control);
            }

            if (e.PropertyName == nameof(CustomWebView.CallbackAction))
            {
                SetActionJs(Element);
            }
        }

        protected override Android.Webkit.WebView CreateNativeControl()
        {
            var webView = new CustomAndroidWebView(Context);
            // Applied at creation so the setting is in place before the first load, when Element
            // is already a CustomWebView.
            SetSupportMultipleWindows(Element, webView);
            return webView;
        }

        protected override WebViewClient GetWebViewClient()
        {
            // Both scripts, the bridge helper and the app info function, are evaluated in this
            // order after every page finishes.
            return new JavascriptWebViewClient(this, JavascriptFunction, CustomWebView.CreatAppInfoFunction());
        }


        private void SetActionJs(WebView element)
        {
            if (_bridgeJs == null)
            {
                return;
            }

            var customWebView = element as CustomWebView;
            // If the element is null or not a CustomWebView, the action is cleared, so later page
            // calls are dropped.
            _bridgeJs.SetAction(customWebView?.CallbackAction);
        }

        private void SetSupportMultipleWindows(WebView element, Android.Webkit.WebView aWebView)
        {
            var customWebView = element as CustomWebView;
            if (customWebView != null && aWebView != null)
            {
                var bValue = customWebView.SupportMultipleWindows;
                aWebView.Settings?.SetSupportMultipleWindows(bValue);
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The element's Cleanup runs before the base dispose, and the bridge reference is
                // then released.
                Cleanup(Element);
                _bridgeJs = null;
            }

            base.Dispose(disposing);
        }

        private static void Cleanup(WebView element)
        {
            if (element is CustomWebView customWebView)
            {
                customWebView.Cleanup();
            }
        }

        private void GetContent()
        {
            if (this.IsNotAlive())
            {
                return;
            }

            // This javascript: URL makes the page pass the innerHTML of its first html element to
            // the bridge.
            LoadUrl("javascript:window.BridgeJs.invokeAction(document.getElementsByTagName('html')[0].innerHTML);");
        }

        /// <summary>
        /// Call back function to C# from JS
        /// </summary>
        public class BridgeJs : Java.Lang.Object
        {
            public BridgeJs(Action<string> action)
            {
                _logger = this.Logger();

                SetAction(action);
            }

            public Action<string> Action { get; private set; }

            private readonly ILogger _logger;

            public void SetAction(Action<string> action)
            {
                Action = action;
            }

            /// <summary>
            /// JavascriptInterface exposes the method to page script. Export fixes its Java name to
            /// invokeAction, which matches the helper and GetContent.
            /// </summary>
            [Android.Webkit.JavascriptInterface]
            [Java.Interop.Export("invokeAction")]
            public void InvokeAction(string data)
            {
                _logger.InformationEx("InvokeAction");
                // Android calls bridge methods off the UI thread, so the call is posted to the
                // main thread. Action is read when the posted delegate runs, so a SetAction or
                // Dispose in between decides which handler, if any, runs.
                Core.HProvider.Shared.BeginInvokeOnMainThread(() => { Action?.Invoke(data); });
            }

            protected override void Dispose(bool disposing)
            {
                // Clearing the action makes any invocation already posted do nothing.
                Action = null;
                base.Dispose(disposing);
            }
        }

        public class JavascriptWebViewClient : FixedFormsWebViewClient
        {
            private readonly string[] _javascript;

            public JavascriptWebViewClient(WebViewRenderer renderer, params string[] javascript) :
                base(renderer)
            {
                _javascript = javascript;
            }

            /// <summary>
            /// This constructor leaves _javascript null, so OnPageFinished then runs only the base
            /// logic.
            /// </summary>
            protected JavascriptWebViewClient(IntPtr javaReference, JniHandleOwnership transfer) :
                base(javaReference, transfer)
            {
            }

            public override void OnPageFinished(Android.Webkit.WebView view, string url)
            {
                base.OnPageFinished(view, url);

                if (_javascript == null)
                {
                    return;
                }

                foreach (var script in _javascript)
                {
                    if (string.IsNullOrWhiteSpace(script))
                    {
                        continue;
                    }

                    // Checked for each script, because the view can be torn down between
                    // evaluations.
                    if (view.IsAlive())
                    {
                        // No result callback is given, so return values from the scripts are
                        // ignored.
                        view.EvaluateJavascript("javascript: " + script, null);
                    }
                }
            }
        }


        private class CustomAndroidWebView : Android.Webkit.WebView
        {
            public CustomAndroidWebView(Context context) : base(context)
            {
            }

            protected CustomAndroidWebView(IntPtr javaReference, JniHandleOwnership transfer) :
                base(javaReference, transfer)
            {
            }

            public override void LoadUrl(string url)
            {
                // Sent as request headers with each plain LoadUrl call: the build value and the
                // platform name, for example "Android".
                var parameters =
                    new Dictionary<string, string>
                    {
                        { "AppClientVersion", BuildInfo.Build },
                        { "AppClientPlatform", DeviceInfo.Platform.ToString() },
                    };

                base.LoadUrl(url, parameters);
            }
        }
    }
}
