/*
 * Abstract base holding the options shared by web view navigation arguments: cookie use, OS query,
 * multiple windows, the URL and whether it is relative, default cookies, target URL actions and a
 * callback.
 */
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Common;
using System;
using System.Collections.Generic;

namespace Galralio.Core.Navigation.Parameters
{
    public abstract class WebViewViewModelNavigationParameter
    {
        /// <summary>
        /// Only derived types can call this constructor, since the class is abstract. Values are
        /// stored as given, without checks.
        /// </summary>
        public WebViewViewModelNavigationParameter(bool useCookies, bool withOsQuery, bool supportMultipleWindows, string url, bool isRelativeUrl, Dictionary<string, string>? defaultCookies, WebViewTargetUrlAction[]? targetUrlActions, Action<WebViewCallbackData>? callbackAction)
		{
			UseCookies = useCookies;
			WithOsQuery = withOsQuery;
			SupportMultipleWindows = supportMultipleWindows;
            Url = url;
            IsRelativeUrl = isRelativeUrl;
            DefaultCookies = defaultCookies;
			TargetUrlActions = targetUrlActions;
			CallbackAction = callbackAction;
		}

		public bool UseCookies { get; }

		public bool WithOsQuery { get; }

		public bool SupportMultipleWindows { get; }

        public string Url { get; }

        public bool IsRelativeUrl { get; }

        /// <summary>
        /// Default cookies, target actions and the callback are nullable and may be absent.
        /// </summary>
        public Dictionary<string, string>? DefaultCookies { get; }

        public WebViewTargetUrlAction[]? TargetUrlActions { get; }

		/// <summary>
		/// The only mutable member: derived classes may swap the callback after construction.
		/// </summary>
		public Action<WebViewCallbackData>? CallbackAction { get; protected set; }
    }
}
