/*
 * Routes each cache call to one of two stores, a LiteDB-backed cache or an in-memory cache, with a
 * separate route for each of three data groups: clickstream events, HTTP responses and the region
 * catalog. Every group starts on the LiteDB store. When a call for a group throws, the exception
 * is logged, the call returns a default or empty value, and that group's route moves to the
 * in-memory store for all later calls. Nothing here moves a route back, and the clear operations
 * skip routing and act on both stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Dorvira.Clickstream.Client;
using Galralio.Core.Common.Logger;
using Galralio.Core.Models.RestResponses.Common;
using Serilog;

namespace Galralio.Core.Services.Cache
{
    public class CacheService : ICacheService
    {
        private readonly ICacheService _liteDbCache;
        private readonly ICacheService _inMemoryCache;
        private readonly ILogger _logger;
        /// <summary>
        /// These three routing fields are reassigned by the UseInMemoryCacheFor methods, so they
        /// are not readonly, and each group fails over on its own.
        /// </summary>
        private ICacheService _clickstreamCache;
        private ICacheService _httpCache;
        private ICacheService _regionsCache;

        public CacheService()
        {
            _liteDbCache = new LiteDbCache();
            _inMemoryCache = new InMemoryCache();
            // All three groups begin on the LiteDB store and reach the in-memory store only after
            // one of their own calls throws.
            _clickstreamCache = _liteDbCache;
            _httpCache = _liteDbCache;
            _regionsCache = _liteDbCache;
            _logger = this.Logger();
        }

        #region ClickstreamEvent

        public void Add(IClickstreamDictionary value)
        {
            // If the LiteDB write throws, this event is not repeated on the in-memory store, so it
            // is dropped; only later events go to memory.
            ExecuteSafe(() => _clickstreamCache.Add(value), UseInMemoryCacheForClickstream);
        }

        public void Remove(IEnumerable<IClickstreamDictionary> clickstreamEvents)
        {
            ExecuteSafe(() => _clickstreamCache.Remove(clickstreamEvents), UseInMemoryCacheForClickstream);
        }

        public int GetClickstreamEventsCount()
        {
            // On failure the struct overload returns default(int), so callers see a count of 0.
            return ExecuteSafe(() => _clickstreamCache.GetClickstreamEventsCount(), UseInMemoryCacheForClickstream);
        }

        public IEnumerable<IClickstreamDictionary> GetOldestClickstreamEvents(int count)
        {
            // A failed call gives null from ExecuteSafeFunc, which becomes an empty sequence, so
            // callers never receive null here.
            return ExecuteSafeFunc(() => _clickstreamCache.GetOldestClickstreamEvents(count), UseInMemoryCacheForClickstream) ??
                   Enumerable.Empty<IClickstreamDictionary>();
        }

        #endregion

        #region Http

        public void ClearHttp()
        {
            // Both stores are cleared because after a failover HTTP data may sit in either;
            // CallSafe only logs, so a failing clear never changes a route.
            CallSafe(_liteDbCache.ClearHttp);
            CallSafe(_inMemoryCache.ClearHttp);
        }

        public void ClearCache()
        {
            CallSafe(_liteDbCache.ClearCache);
            CallSafe(_inMemoryCache.ClearCache);
        }

        public bool IsResponseCacheable(HttpRequestMessage request)
        {
            return ExecuteSafe(() => _httpCache.IsResponseCacheable(request), UseInMemoryCacheForHttp);
        }

        public async Task SetHttpResponseAsync(string url, HttpResponseMessage message, CancellationToken cancellationToken = default)
        {
            await ExecuteSafeAsync(() => _httpCache.SetHttpResponseAsync(url, message, cancellationToken), UseInMemoryCacheForHttp);
        }

        public async Task<HttpResponseMessage> GetHttpResponseAsync(string url, CancellationToken cancellationToken = default)
        {
            // The result is null both on failure and on a cache miss, so callers cannot tell the
            // two apart.
            return await ExecuteSafeAsync(() => _httpCache.GetHttpResponseAsync(url, cancellationToken), UseInMemoryCacheForHttp);
        }

        #endregion

        #region Region catalog

        public async Task<string> GetRegionCatalogHashAsync(CancellationToken cancellationToken)
        {
            // A failure gives null, which becomes an empty string, the same value the in-memory
            // store reports when it holds no catalog.
            return await ExecuteSafeAsync(() => _regionsCache.GetRegionCatalogHashAsync(cancellationToken), UseInMemoryCacheForRegions) ??
                   string.Empty;
        }

        public async Task ReplaceAsync(RegionCatalog regionCatalog, CancellationToken cancellationToken)
        {
            await ExecuteSafeAsync(() => _regionsCache.ReplaceAsync(regionCatalog, cancellationToken), UseInMemoryCacheForRegions);
        }

        public async Task<IEnumerable<RegionItem>> GetRegionItemsAsync(CancellationToken cancellationToken = default)
        {
            return await ExecuteSafeAsync(() => _regionsCache.GetRegionItemsAsync(cancellationToken), UseInMemoryCacheForRegions) ??
                   Enumerable.Empty<RegionItem>();
        }

        public IEnumerable<RegionItem> GetRegionsFromCatalog(RegionCatalog catalog)
        {
            // The catalog is passed in, yet the call still goes through the regions route, so an
            // exception here also moves stored-catalog lookups to memory.
            return ExecuteSafeFunc(() => _regionsCache.GetRegionsFromCatalog(catalog), UseInMemoryCacheForRegions) ??
                   Enumerable.Empty<RegionItem>();
        }

        public IEnumerable<CityItem> GetCitiesFromCatalogById(RegionCatalog regionCache, int[] cityIds, bool isDorviraId)
        {
            return ExecuteSafeFunc(() => _regionsCache.GetCitiesFromCatalogById(regionCache, cityIds, isDorviraId), UseInMemoryCacheForRegions) ??
                   Enumerable.Empty<CityItem>();
        }

        public async Task<IEnumerable<CityItem>> GetCityItemsByIdAsync(int[] cityIds, bool isDorviraId, CancellationToken cancellationToken = default)
        {
            return await ExecuteSafeAsync(() => _regionsCache.GetCityItemsByIdAsync(cityIds, isDorviraId, cancellationToken), UseInMemoryCacheForRegions) ??
                   Enumerable.Empty<CityItem>();
        }

        public IEnumerable<CityItem> GetCitiesFromCatalog(RegionCatalog catalog, int[] regionIds, bool isDorviraId)
        {
            return ExecuteSafeFunc(() => _regionsCache.GetCitiesFromCatalog(catalog, regionIds, isDorviraId), UseInMemoryCacheForRegions) ??
                   Enumerable.Empty<CityItem>();
        }

        public async Task<IEnumerable<CityItem>> GetCityItemsAsync<TKey>(
            int[] regionIds,
            string pattern = null,
            int take = 50,
            Expression<Func<CityItem, TKey>> order = null,
            bool isDescSort = false,
            bool isDorviraId = false,
            CancellationToken cancellationToken = default)
        {
            return await ExecuteSafeAsync(() => _regionsCache.GetCityItemsAsync(regionIds, pattern, take, order, isDescSort, isDorviraId, cancellationToken),
                    UseInMemoryCacheForRegions) ??
                   Enumerable.Empty<CityItem>();
        }

        #endregion

        /// <summary>
        /// These failover hooks are passed as errorAction, and each replaces only its own group's
        /// route with a plain reference assignment and no locking.
        /// </summary>
        private void UseInMemoryCacheForClickstream()
        {
            _clickstreamCache = _inMemoryCache;
        }

        private void UseInMemoryCacheForHttp()
        {
            _httpCache = _inMemoryCache;
        }

        private void UseInMemoryCacheForRegions()
        {
            _regionsCache = _inMemoryCache;
        }

        /// <summary>
        /// Logs any exception without a failover hook; only the clear methods use it.
        /// </summary>
        private void CallSafe(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// This is the core failover step: run the action, and on any exception log it, then invoke
        /// errorAction to move the group to memory. The exception is swallowed.
        /// </summary>
        private void ExecuteSafe(Action action, Action errorAction)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
                errorAction();
            }
        }

        /// <summary>
        /// The struct constraint makes int and bool results fall back to 0 or false; for example, a
        /// throwing count call returns 0 and switches the clickstream route.
        /// </summary>
        private T ExecuteSafe<T>(Func<T> func, Action errorAction) where T : struct
        {
            var typeDefault = default(T);
            try
            {
                typeDefault = func();
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
                errorAction();
            }

            return typeDefault;
        }

        private T ExecuteSafeFunc<T>(Func<T> func, Action errorAction)
        {
            T typeDefault = default;
            try
            {
                typeDefault = func();
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
                errorAction();
            }

            return typeDefault;
        }

        /// <summary>
        /// func is invoked inside the try, so an exception thrown before the task exists and one
        /// raised while awaiting are both caught; any exception type, cancellation included, logs
        /// and switches the route.
        /// </summary>
        private async Task<T> ExecuteSafeAsync<T>(Func<Task<T>> func, Action errorAction)
        {
            var result = default(T);
            try
            {
                result = await func();
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
                errorAction();
            }

            return result;
        }

        private async Task ExecuteSafeAsync(Func<Task> func, Action errorAction)
        {
            try
            {
                await func();
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
                errorAction();
            }
        }
    }
}
