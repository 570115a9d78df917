/*
 * Message handler for Refit clients. It first rewrites the request URI, prefixing the interface's
 * ControllerPath and appending the EndOfQuery request property, and adds a ConnectionId header. It
 * then answers from the cache service when a cacheable entry exists, or else forwards the request
 * to the inner handler and stores responses that have a positive Cache-Control max-age. The
 * finally block logs request and response dumps built by RestClientHandlerReader, labelled as
 * cached or backend. When tracking is on, it also sends a load-time event with status and
 * duration.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Logger;
using Galralio.Core.IoC.Base;
using Galralio.Core.Services.Cache;
using Galralio.Core.Services.SignalR;
using Refit;
using Serilog;

namespace Galralio.Core.Common.Rest
{
    public class RestClientHandler : DelegatingHandler
    {
        private readonly ILogger _logger;

        private readonly ICacheService _cacheService;

        private readonly RestClientHandlerReader _reader = new RestClientHandlerReader();

        /// <summary>
        /// When true, every call, failed ones included, emits a clickstream load-time event from
        /// the finally block.
        /// </summary>
        private readonly bool _trackRequests;

        public RestClientHandler(HttpMessageHandler innerHandler, ICacheService cacheService, bool trackRequests = false)
            : base(innerHandler)
        {
            _logger = this.Logger();
            _cacheService = cacheService;
            _trackRequests = trackRequests;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // Taken before the URI rewrite and request dump, so the logged duration also covers
            // those, the cache lookup and the response dump.
            var startRequestDate = DateTime.Now;
            HttpResponseMessage? response = null;
            string? responseString = null;
            Exception? exception = null;

            // Must run before the dump and the cache lookup, because both use the rewritten
            // RequestUri; the absolute URI is the cache key.
            ConfigRequestUri(request);

            // Runs outside the try, so an exception here propagates without being logged or
            // tracked.
            var requestString = await _reader.ConvertToString(request).ConfigureAwait(false);
            var isCacheResponse = false;

            try
            {
                // Decided once and reused for both the lookup and the store, keeping them
                // consistent.
                var isCacheable = _cacheService.IsResponseCacheable(request);

                response = await GetCachedResponseAsync(request, isCacheable, cancellationToken).ConfigureAwait(false);

                if (response is null)
                {
                    response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);

                    // Stored under the rewritten absolute URI, the same key GetCachedResponseAsync
                    // reads.
                    await CacheResponseAsync(response, request.RequestUri.AbsoluteUri, isCacheable).ConfigureAwait(false);
                }
                else
                {
                    isCacheResponse = true;
                }

                // Reader errors on the body are caught inside the reader, so a bad body does not
                // fail the call.
                responseString = await _reader.ConvertToString(response).ConfigureAwait(false);

                return response;
            }
            catch (Exception ex)
            {
                exception = ex;
                // Rethrown with its original stack; finally still logs it and, if enabled, tracks
                // it.
                throw;
            }
            finally
            {
                var duration = DateTime.Now - startRequestDate;
                var isException = exception is not null;
                var logLabel = isCacheResponse ? "Cached" : "Backend";
                // Null only for a successful call when IsStoreDistribution is set. Otherwise the
                // full dump is built, and responseString stays null if the failure happened before
                // a response was read.
                var responseLog = !isException && HProvider.Shared.IsStoreDistribution
                    ? null
                    : $"{Environment.NewLine}" +
                        $"========Request Start=========={Environment.NewLine}" +
                        $"{requestString}{Environment.NewLine}" +
                        $"========Response Start ({logLabel})========={Environment.NewLine}" +
                        $"{responseString}{Environment.NewLine}" +
                        $"========Exception Start========{Environment.NewLine}" +
                        $"{exception?.Message}{Environment.NewLine}" +
                        $"========Request End============ Duration: {duration}{Environment.NewLine}";

                if (isException)
                {
                    // Status is empty when no response was obtained, for example on a network
                    // exception.
                    _logger.Error(exception, "StatusCode: {StatusCode} \n {Data}", response?.StatusCode.ToString() ?? string.Empty, responseLog ?? string.Empty);
                }
                else
                {
                    _logger.InformationEx(responseLog);
                }

                if (_trackRequests)
                {
                    // A status of -1 marks a missing response. The timestamp field carries the
                    // duration in milliseconds and type the path without query.
                    ClickstreamProvider.Instance.Send(
                        new Dorvira.Clickstream.Generated.Events.LorvitraLoadTimeV3(
                               number: response?.StatusCode is null ? -1 : (long)response.StatusCode,
                               chain: null,
                               timestamp: (long)duration.TotalMilliseconds,
                               type: request.RequestUri.AbsolutePath));
                }
            }
        }

        private async Task CacheResponseAsync(HttpResponseMessage response, string url, bool isCacheable)
        {
            if (!isCacheable || response is null)
            {
                return;
            }

            // Only a max-age strictly above zero is stored. A missing header, a missing max-age or
            // max-age=0 all skip caching.
            if (response.Headers
                .CacheControl?
                .MaxAge > TimeSpan.Zero)
            {
                await _cacheService
                    .SetHttpResponseAsync(url, response)
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Cache read errors are logged and swallowed; the null result makes SendAsync go to the
        /// network instead.
        /// </summary>
        private async Task<HttpResponseMessage?> GetCachedResponseAsync(HttpRequestMessage request, bool isCacheable, CancellationToken cancellationToken)
        {
            HttpResponseMessage? response = null;

            try
            {
                if (isCacheable)
                {
                    response = await _cacheService
                        .GetHttpResponseAsync(request.RequestUri.AbsoluteUri, cancellationToken)
                        .ConfigureAwait(false);

                    if (response is not null)
                    {
                        // Reattaches the current request, because the reader dereferences
                        // RequestMessage when dumping the response.
                        response.RequestMessage = request;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error GetCachedVersionAsync");
            }

            return response;
        }

        private void ConfigRequestUri(HttpRequestMessage request)
        {
            // Resolved from the container on every request, so the header reflects the current
            // connection id.
            var signalr = BaseCompositionRoot.Container.Resolve<ISignalrService>();
            if (signalr?.ConnectionId != null)
            {
                request.Headers.Add("ConnectionId", signalr.ConnectionId);
            }

            var controllerPath = GetControllerPath(request);
            var endOfQuery = GetEndOfQuery(request);

            UriBuilder? uriBuilder = null;
            if (!string.IsNullOrWhiteSpace(controllerPath))
            {
                uriBuilder = new UriBuilder(request.RequestUri);
                // No separator is inserted: prefix "/v2" and path "/cars" give "/v2/cars". The
                // attribute value must therefore carry its own slashes.
                uriBuilder.Path = controllerPath + uriBuilder.Path;
            }

            if (!string.IsNullOrWhiteSpace(endOfQuery))
            {
                if (uriBuilder is null)
                {
                    uriBuilder = new UriBuilder(request.RequestUri);
                }

                // The Query getter includes the leading '?'. With existing "?a=1" and extra "b=2"
                // this builds "?a=1&b=2"; with no query it builds "?b=2".
                uriBuilder.Query = string.IsNullOrWhiteSpace(uriBuilder.Query)
                    ? "?" + endOfQuery
                    : uriBuilder.Query + "&" + endOfQuery;
            }

            // The URI is replaced only when a prefix or extra query caused a builder to be
            // created.
            if (uriBuilder?.Uri is not null)
            {
                request.RequestUri = uriBuilder.Uri;
            }
        }

        private string? GetControllerPath(HttpRequestMessage request)
        {
            // Refit stores the interface type under this key. The attribute lookup ignores
            // inheritance, so only an attribute declared directly on the interface counts.
            if (!request.Properties.ContainsKey(HttpRequestMessageOptions.InterfaceType))
            {
                return null;
            }

            var interfaceType = (Type)request.Properties[HttpRequestMessageOptions.InterfaceType];
            return (interfaceType?.GetCustomAttributes(typeof(ControllerPathAttribute), false)?.FirstOrDefault() as ControllerPathAttribute)?.Path;
        }

        private string? GetEndOfQuery(HttpRequestMessage request)
        {
            // Same key as EndOfQueryAttribute.Key. A non-string value yields null, leaving the
            // query unchanged.
            if (request.Properties.ContainsKey("EndOfQueryAttribute"))
            {
                return request.Properties["EndOfQueryAttribute"] as string;
            }

            return null;
        }
    }
}
