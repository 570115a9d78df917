/*
 * Backdrop variant of the web view argument that adds no members of its own. It only forwards its
 * arguments to the abstract base in the base's order.
 */
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Common;
using System;
using System.Collections.Generic;

namespace Galralio.Core.Navigation.Parameters
{
	public class WebViewBackdropViewModelParameter : WebViewViewModelNavigationParameter
	{
        /// <summary>
        /// Unlike the page variant, the URL is taken as absolute by default and cookies stay off
        /// unless requested.
        /// </summary>
        public WebViewBackdropViewModelParameter(string url, bool isRelativeUrl = false, bool useCookies = false, bool withOsQuery = false, Dictionary<string, string>? defaultCookies = null, WebViewTargetUrlAction[]? targetUrlActions = null, bool supportMultipleWindows = false, Action<WebViewCallbackData>? callbackAction = null)
			: base(useCookies, withOsQuery, supportMultipleWindows, url, isRelativeUrl, defaultCookies, targetUrlActions, callbackAction) { }
    }
}
