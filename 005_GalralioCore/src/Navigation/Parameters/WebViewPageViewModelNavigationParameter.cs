/*
 * Web view page argument that adds a title and a centred-title flag to the shared web view
 * options. It can also be used as a navigation parameter.
 */
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Common;
using System;
using System.Collections.Generic;

namespace Galralio.Core.Navigation.Parameters
{
	public class WebViewPageViewModelNavigationParameter : WebViewViewModelNavigationParameter, INavigationParameter
	{
        /// <summary>
        /// By default the URL is treated as relative and cookies are on. Arguments are reordered
        /// for the base constructor, which takes the flags first and the URL after.
        /// </summary>
        public WebViewPageViewModelNavigationParameter(string title, string url, bool isRelativeUrl = true, bool useCookies = true, bool withOsQuery = false, Dictionary<string, string>? defaultCookies = null, WebViewTargetUrlAction[]? targetUrlActions = null, bool supportMultipleWindows = false, bool centerTitle = false, Action<WebViewCallbackData>? callbackAction = null)
			: base(useCookies, withOsQuery, supportMultipleWindows, url, isRelativeUrl, defaultCookies, targetUrlActions, callbackAction)
		{
			Title = title;
			CenterTitle = centerTitle;
		}

		public string Title { get; }

		public bool CenterTitle { get; }
	}
}
