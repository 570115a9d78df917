/*
 * Supports pages shown in a web view. GetCookies builds a CookieContainer from the HTTP client's
 * cookies plus defaults, and WrapCallbackAction turns the raw strings a page sends into
 * WebViewCallbackData. GetDefaultCallbackAction dispatches that data to dialogs, the launcher or
 * the dialer, GetUrl composes page addresses with optional query values, and IsPWA tests an
 * address against known hosts. A delegate from GetDefaultCallbackAction has the type
 * WrapCallbackAction expects, so the two can be chained.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;
using Galralio.Core.Common.Logger;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.HttpClient;
using Galralio.Core.Models;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Settings;
using Serilog;

namespace Galralio.Core.Common.Helpers
{
    public static class WebViewHelper
    {
        private static readonly string Tag = nameof(WebViewHelper);

        /// <summary>
        /// Starts from what HProvider.Shared.CookiesClone returns for the client's container and
        /// adds each default cookie for BaseHost only when no cookie of that name exists there, so
        /// existing cookies win; a null dictionary skips this step. BaseHost must be an absolute
        /// URI, or the Uri constructor throws.
        /// </summary>
        public static CookieContainer GetCookies(IHttpClientManager httpClientManager, ISettingsService settingsService, Dictionary<string, string>? defaultCookies = null)
        {
            var cookies = HProvider.Shared.CookiesClone(httpClientManager.GetCookiesContainer());
            if (defaultCookies == null)
            {
                return cookies;
            }

            var targetUri = new Uri(settingsService.BaseHost);
            foreach (var (name, value) in defaultCookies)
            {
                if (cookies.GetCookies(targetUri)[name] == null)
                {
                    cookies.Add(targetUri, new Cookie(name, value));
                }
            }

            return cookies;
        }

        /// <summary>
        /// The returned delegate logs every raw value and ignores blank input and data without a
        /// Type. An exception from deserialising or from the action is caught and logged instead of
        /// reaching the delegate's caller.
        /// </summary>
        public static Action<string> WrapCallbackAction(ILogger logger, Action<WebViewCallbackData> action)
        {
            return val =>
            {
                try
                {
                    logger.InformationEx("WebViewCallbackData: \n " + val);
                    if (string.IsNullOrWhiteSpace(val))
                    {
                        return;
                    }

                    var data = JsonSerializer.Deserialize<WebViewCallbackData>(val, Json.JsonSettings);
                    if (string.IsNullOrWhiteSpace(data?.Type))
                    {
                        return;
                    }

                    action.Invoke(data);
                }
                catch (Exception e)
                {
                    logger.Error(e);
                }
            };
        }

        /// <summary>
        /// Known types are handled only when their guard holds: a Toast or Phone needs a value, and
        /// a Launcher value must be a URL, deep link or phone. AuthRequest starts the demo-access
        /// task without awaiting it. Unmatched types do nothing here, but every non-null additional
        /// action still runs unless Type is blank.
        /// </summary>
        public static Action<WebViewCallbackData> GetDefaultCallbackAction(
            IDialogsService dialogsService,
            Func<Task> demoAccessEventAction,
            params Action<WebViewCallbackData>[] additionalActions)
        {
            return data =>
            {
                if (string.IsNullOrWhiteSpace(data.Type))
                {
                    return;
                }

                switch (data.Type)
                {
                    case "Toast" when !string.IsNullOrWhiteSpace(data.Value):
                        dialogsService.Toast(data.Value);
                        break;
                    case "AuthRequest":
                        demoAccessEventAction.Invoke().FireAndForget();
                        break;
                    case "Launcher" when data.Value.IsUrl() || data.Value.IsDeepLink() || data.Value.IsPhone():
                        HProvider.Shared.LauncherTryOpenAsync(data.Value).FireAndForget();
                        break;
                    case "Phone" when !string.IsNullOrWhiteSpace(data.Value):
                        HProvider.Shared.PhoneDialerOpen(data.Value);
                        break;
                }

                Array.ForEach(
                    additionalActions,
                    a =>
                    {
                        a?.Invoke(data);
                    });
            };
        }

        /// <summary>
        /// A relative url is joined to BaseHost by plain string concatenation, so the slash between
        /// them must come from one of the two. The query gets os, "ios" on iOS and "android"
        /// otherwise, plus insetBottom from the bottom safe area. The query helper is skipped when
        /// IsNullOrEmpty reports no values.
        /// </summary>
        public static string GetUrl(ISettingsService settingsService, string url, bool isRelativeUrl, bool withOsQuery, bool addBottomSafeArea = false)
        {
            var resultUrl = isRelativeUrl
                ? settingsService.BaseHost + url
                : url;
            var queryValues = new Dictionary<string, string>();
            if (withOsQuery)
            {
                queryValues.Add("os", HProvider.Shared.DevicePlatform == HDevicePlatform.iOS ? "ios" : "android");
            }

            if (addBottomSafeArea)
            {
                queryValues.Add("insetBottom", CoreDisplayHelper.BottomSafeArea.ToString());
            }

            if (!queryValues.IsNullOrEmpty())
            {
                return resultUrl?.AddQueryParameterToUri(queryValues);
            }

            return resultUrl;
        }

        /// <summary>
        /// Matching is by case-sensitive substring, so the auction host or either tariffs address
        /// anywhere in url counts, even inside a query string, and a blank url is never a PWA.
        /// </summary>
        public static bool IsPWA(ISettingsService settingsService, string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return false;
            }

            if (url.Contains(settingsService.AuctionBaseHost))
            {
                // auction pwa
                return true;
            }

            if (url.Contains("https://m.galralio.example/services/tariffs"))
            {
                // tariffs
                return true;
            }

            if (url.Contains("https://m-stg.galralio.example/services/tariffs"))
            {
                // tariffs
                return true;
            }

            return false;
        }

        private static IEnumerable<Cookie> GetAllCookies(CookieContainer container)
        {
            var table = (Hashtable)container.GetType().GetField("m_domainTable", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(container);

            foreach (DictionaryEntry pair in table)
            {
                var cookies = (SortedList)pair.Value
                    .GetType()
                    .GetField("m_list", BindingFlags.Instance | BindingFlags.NonPublic)
                    .GetValue(pair.Value);

                foreach (CookieCollection c in cookies.Values)
                {
                    foreach (Cookie cookie in c)
                    {
                        yield return cookie;
                    }
                }
            }
        }
    }
}
