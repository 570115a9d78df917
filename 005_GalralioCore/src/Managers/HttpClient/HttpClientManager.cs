/*
 * Builds and caches one configured HttpClient, one cookie container and one set of Refit settings
 * for each TypeHttpClient value, keyed by that value in dictionaries. The constructor may seed the
 * Default cookie container with an access-token cookie taken from settings. GetHttpClient creates
 * a client only on first request. Each client's handler reads the shared per-type cookie
 * container, so later SetCookies and ClearCookies calls affect clients that already exist. Hosts,
 * and from them base addresses, cookie URIs and request-to-client matching, all come from GetHost.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Galralio.Core.Common;
using Galralio.Core.Common.Logger;
using Galralio.Core.Common.Rest;
using Galralio.Core.Enums;
using Galralio.Core.Services.Cache;
using Galralio.Core.Services.Settings;
using Refit;
using Serilog;

namespace Galralio.Core.Managers.HttpClient
{
    public class HttpClientManager : IHttpClientManager
    {
        #region Constants

        private const string AuthorizationHeaderBearerName = "Bearer";

        public const string AppClientVersionHeaderName = "AppClientVersion";
        public const string AppClientPlatformHeaderName = "AppClientPlatform";

        #endregion


        #region Fields

        /// <summary>
        /// Holds one container per client type, created lazily by GetCookiesContainer and never
        /// replaced, so every handler built for a type shares it.
        /// </summary>
        private readonly Dictionary<TypeHttpClient, CookieContainer> _cookies = new();
        private readonly ILogger _logger;
        private readonly ISettingsService _settingsService;
        private readonly ICacheService _cacheService;
        private readonly Dictionary<TypeHttpClient, System.Net.Http.HttpClient> _instanceOfHttpClients = new();
        private readonly Dictionary<TypeHttpClient, RefitSettings> _refitSettings = new();

        #endregion


        #region Ctor

        public HttpClientManager(ISettingsService settingsService, ICacheService cacheService)
        {
            _logger = this.Logger();
            _settingsService = settingsService;
            _cacheService = cacheService;

            // Without a stored access token no cookie is seeded, and the Default container stays
            // empty until SetCookies is called.
            if (string.IsNullOrWhiteSpace(settingsService.AccessToken))
            {
                return;
            }

            var cookie = new Cookie
            {
                Name = string.IsNullOrWhiteSpace(settingsService.AccessTokenName)
                    ? ".AspNetCore.Cookies"
                    : settingsService.AccessTokenName,
                Expires = settingsService.AccessTokenExpires,
                Value = settingsService.AccessToken,
                Domain = settingsService.AccessTokenDomain,
                Path = settingsService.AccessTokenPath
            };

            SetCookies(cookie);
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Returns the existing container for the type, or creates and stores an empty one, so
        /// repeated calls always give the same instance.
        /// </summary>
        public CookieContainer GetCookiesContainer(TypeHttpClient typeHttpClient = TypeHttpClient.Default)
        {
            if (_cookies.TryGetValue(typeHttpClient, out var cookieContainer))
            {
                return cookieContainer;
            }

            cookieContainer = new CookieContainer();
            _cookies.Add(typeHttpClient, cookieContainer);
            return cookieContainer;
        }

        public void SetCookies(Cookie cookieInfo, TypeHttpClient typeHttpClient = TypeHttpClient.Default)
        {
            var cookieContainer = GetCookiesContainer(typeHttpClient);

            // Only when a token domain is configured is a domain-scoped cookie added, built from
            // the name, value, path and domain of the given cookie.
            if (!string.IsNullOrWhiteSpace(_settingsService.AccessTokenDomain))
            {
                cookieContainer.Add(
                    new Cookie(cookieInfo.Name, cookieInfo.Value, cookieInfo.Path, cookieInfo.Domain));
            }

            // The cookie name and value are also parsed as a Set-Cookie header string for the client's host.
            cookieContainer.SetCookies(new Uri(GetHost(typeHttpClient)), $"{cookieInfo.Name}={cookieInfo.Value}");
        }

        /// <summary>
        /// Marks each cookie the container would send to the client's host as expired, so it is no
        /// longer attached to requests; cookies scoped to other URIs are left as they are.
        /// </summary>
        public void ClearCookies(TypeHttpClient typeHttpClient = TypeHttpClient.Default)
        {
            GetCookiesContainer(typeHttpClient)
                .GetCookies(new Uri(GetHost(typeHttpClient)))
                .Cast<Cookie>().ToList()
                .ForEach(c => { c.Expired = true; });
        }

        public void ClearAllCookiesAndHeaders()
        {
            ClearCookies(TypeHttpClient.Default);
        }

        public System.Net.Http.HttpClient GetHttpClient(TypeHttpClient typeHttpClient)
        {
            // Cached instances win; a new client is built only when none is stored, and TryAdd
            // then stores it once.
            var client = GetHttpClientIfExist(typeHttpClient) ?? GetClient(typeHttpClient);

            _instanceOfHttpClients.TryAdd(typeHttpClient, client);

            return client;
        }

        #endregion

        /// <summary>
        /// Tries client types in enum order and returns the first whose configured host contains
        /// the request host, ignoring case; for example a request to the BaseHost's host maps to
        /// Default.
        /// </summary>
        public TypeHttpClient GetTypeHttpClientByRequest(Uri requestMessageRequestUri)
        {
            foreach (TypeHttpClient clientType in Enum.GetValues(typeof(TypeHttpClient)))
            {
                var host = new Uri(GetHost(clientType));
                if (host.Host.Contains(requestMessageRequestUri.Host, StringComparison.InvariantCultureIgnoreCase))
                {
                    return clientType;
                }
            }

            // Reached when no configured host matches the request host.
            throw new NotImplementedException(
                $"Can't find {nameof(TypeHttpClient)} for request {requestMessageRequestUri}");
        }

        public RefitSettings GetRefitSettingsForClient(TypeHttpClient typeHttpClient)
        {
            // Clickstream gets its own JSON settings; every other type uses the general ones.
            System.Text.Json.JsonSerializerOptions GetJsonSettings()
            {
                if (typeHttpClient == TypeHttpClient.Clickstream)
                {
                    return Json.ClickstreamJsonSettings;
                }

                return Json.JsonSettings;
            }

            // Settings are built once per client type and reused on later calls.
            if (_refitSettings.TryGetValue(typeHttpClient, out var value))
            {
                return value;
            }

            var restSettings = new RefitSettings
            {
                ContentSerializer = new JsonNoContentSerializer(GetJsonSettings()),
                
            };

            var exceptionFactory = new RestExceptionFactory(restSettings, typeHttpClient);
            // Refit expects a ValueTask, so the task from the per-client exception factory is
            // wrapped in one.
            restSettings.ExceptionFactory = message => new ValueTask<Exception>(exceptionFactory.CreateAsync(message));
            _refitSettings[typeHttpClient] = restSettings;

            return restSettings;
        }

        #region Private Methods

        private System.Net.Http.HttpClient GetClient(TypeHttpClient typeHttpClient)
        {
            // The request pipeline is RestClientHandler around an HttpClientHandler, which uses
            // the per-type cookie container. The third argument is true only for the Default type.
            var client = new System.Net.Http.HttpClient(
                new RestClientHandler(new HttpClientHandler
                {
                    CookieContainer = GetCookiesContainer(typeHttpClient),
                    UseCookies = true,
                    AllowAutoRedirect = false,
                    ServerCertificateCustomValidationCallback =
                        (sender, cert, chain, ssPolicyError) =>
                        {
                            // Accepts the server certificate only when no SSL policy error was
                            // reported.
                            return ssPolicyError == SslPolicyErrors.None;
                        }
                }, _cacheService, typeHttpClient == TypeHttpClient.Default));

            var host = GetHost(typeHttpClient);

            _logger.InformationEx($"Host for {typeHttpClient}: {host}");

            client.BaseAddress = new Uri(host);

            ConfigureHeaders(client, typeHttpClient);

            return client;
        }


        private string GetHost(TypeHttpClient typeHttpClient)
        {
            // A type with no host mapping throws, so GetClient, SetCookies and
            // GetTypeHttpClientByRequest all fail for such a type.
            var host = typeHttpClient switch
            {
                TypeHttpClient.Default => _settingsService.BaseHost,
                TypeHttpClient.Clickstream => _settingsService.ClickstreamHost,
                
                _ => throw new ArgumentOutOfRangeException(nameof(typeHttpClient), typeHttpClient, null)
            };
            return host;
        }

        private void ConfigureHeaders(System.Net.Http.HttpClient client, TypeHttpClient typeHttpClient)
        {
            // Clickstream clients get only the API name and key headers and skip the app headers
            // below.
            if (typeHttpClient == TypeHttpClient.Clickstream)
            {
                client.DefaultRequestHeaders.Add("X-API-Name", "galralio_mobile");
                client.DefaultRequestHeaders.Add("X-API-Key", "YOUR_CLICKSTREAM_API_KEY");

                return;
            }

            client.DefaultRequestHeaders.UserAgent.TryParseAdd("GalralioXamarin");
            client.DefaultRequestHeaders.Add(AppClientVersionHeaderName, HProvider.Shared.AppBuildFullString);
            client.DefaultRequestHeaders.Add(AppClientPlatformHeaderName, HProvider.Shared.DevicePlatform.ToString());

            // Of the remaining types, only Default also sends the X-Requested-With header.
            if (typeHttpClient == TypeHttpClient.Default)
            {
                client.DefaultRequestHeaders.Add("X-Requested-With", "XMLHttpRequest");
            }
        }

        private System.Net.Http.HttpClient GetHttpClientIfExist(TypeHttpClient typeHttpClient)
        {
            if (_instanceOfHttpClients.TryGetValue(typeHttpClient, out var client))
            {
                return client;
            }

            return null;
        }

        #endregion
    }
}
