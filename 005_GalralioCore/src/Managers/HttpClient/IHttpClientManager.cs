/*
 * Declares HTTP plumbing kept per TypeHttpClient: cookie containers, setting and clearing cookies,
 * getting the HttpClient, mapping a request URI back to its client type, and the Refit settings
 * for each client.
 */
using System;
using System.Net;
using System.Net.Http;
using Galralio.Core.Enums;
using Refit;

namespace Galralio.Core.Managers.HttpClient
{
    public interface IHttpClientManager
    {
        CookieContainer GetCookiesContainer(TypeHttpClient typeHttpClient = TypeHttpClient.Default);

        void SetCookies(Cookie value, TypeHttpClient typeHttpClient = TypeHttpClient.Default);

        void ClearCookies(TypeHttpClient typeHttpClient = TypeHttpClient.Default);

        /// <summary>
        /// Takes no TypeHttpClient, unlike the cookie methods above, which default to
        /// TypeHttpClient.Default.
        /// </summary>
        void ClearAllCookiesAndHeaders();

        /// <summary>
        /// Unlike the cookie methods, typeHttpClient has no default here, so callers must name the
        /// client.
        /// </summary>
        System.Net.Http.HttpClient GetHttpClient(TypeHttpClient typeHttpClient);

        TypeHttpClient GetTypeHttpClientByRequest(Uri requestMessageRequestUri);

        RefitSettings GetRefitSettingsForClient(TypeHttpClient typeHttpClient);
    }
}
