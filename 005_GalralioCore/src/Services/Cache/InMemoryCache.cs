/*
 * Keeps cache data in process memory: clickstream events in a concurrent dictionary keyed by
 * timestamp, HTTP responses keyed by URL, and the region catalog as one reference that
 * ReplaceAsync swaps whole. Oldest-first reads sort the timestamp keys, so insertion order decides
 * which events come out first. Region queries on stored data return empty results until a catalog
 * is set. Methods that take a catalog argument delegate to CacheUtils and ignore the stored one.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Dorvira.Clickstream.Client;
using Galralio.Core.Common.Utils;
using Galralio.Core.Extensions;
using Galralio.Core.Models.RestResponses.Common;

namespace Galralio.Core.Services.Cache
{
    public class InMemoryCache : ICacheService
    {
        private readonly ConcurrentDictionary<DateTimeOffset, IClickstreamDictionary> _clickstreamEvents =
            new ConcurrentDictionary<DateTimeOffset, IClickstreamDictionary>();

        private readonly ConcurrentDictionary<string, HttpResponseMessage> _httpCache = new ConcurrentDictionary<string, HttpResponseMessage>();
        /// <summary>
        /// Only ReplaceAsync assigns this, and it stays null until the first replace; readers treat
        /// null as having no data.
        /// </summary>
        private RegionCatalog _regionCatalog;

        #region ClickstreamEvent

        public void Add(IClickstreamDictionary value)
        {
            // Events are keyed by UtcNow; when a timestamp is already taken the key moves forward
            // one tick until it is free, so no stored event is replaced.
            var key = DateTimeOffset.UtcNow;
            while (!_clickstreamEvents.TryAdd(key, value)) key = key.AddTicks(1);
        }

        public void Remove(IEnumerable<IClickstreamDictionary> clickstreamEvents)
        {
            foreach (var clickstreamEvent in clickstreamEvents)
            {
                // Finds the first entry holding this same instance (== on an interface type
                // compares references) by scanning the whole dictionary. When nothing matches, the
                // default pair has a null Value and nothing is removed.
                var kvp = _clickstreamEvents.FirstOrDefault(o => o.Value == clickstreamEvent);
                if (kvp.Value is not null) _clickstreamEvents.TryRemove(kvp.Key, out _);
            }
        }

        public IEnumerable<IClickstreamDictionary> GetOldestClickstreamEvents(int count)
        {
            // Keys is a snapshot sorted so the oldest timestamp comes first, and a count of 0 or
            // less yields nothing. Being an iterator, this runs only when the caller enumerates.
            var keys = _clickstreamEvents.Keys.OrderBy(o => o).Take(count);
            foreach (var key in keys)
            {
                // A key removed between the snapshot and this lookup is skipped, so fewer than
                // count events may come back.
                if (!_clickstreamEvents.TryGetValue(key, out var item)) continue;
                if (item is not null) yield return item;
            }
        }

        public int GetClickstreamEventsCount()
        {
            return _clickstreamEvents.Count;
        }

        #endregion

        #region Http

        public void ClearCache()
        {
            // Events and HTTP responses are cleared, but the region catalog stays.
            _clickstreamEvents.Clear();
            ClearHttp();
        }

        public void ClearHttp()
        {
            _httpCache.Clear();
        }

        public bool IsResponseCacheable(HttpRequestMessage request)
        {
            return CacheUtils.IsResponseCacheable(request);
        }

        public Task<HttpResponseMessage> GetHttpResponseAsync(string url, CancellationToken cancellationToken = default)
        {
            _httpCache.TryGetValue(url, out var message);
            return Task.FromResult(message);
        }

        public Task SetHttpResponseAsync(string url, HttpResponseMessage message, CancellationToken cancellationToken = default)
        {
            if (message is null) return Task.CompletedTask;
            // An existing entry for the URL is overwritten; null messages were rejected above, so
            // a cache hit never yields null.
            _httpCache.AddOrUpdate(url, message, (k, v) => message);
            return Task.CompletedTask;
        }

        #endregion

        #region Region catalog

        public Task ReplaceAsync(RegionCatalog regionCatalog, CancellationToken cancellationToken)
        {
            _regionCatalog = regionCatalog;
            return Task.CompletedTask;
        }

        public Task<string> GetRegionCatalogHashAsync(CancellationToken cancellationToken)
        {
            return Task.FromResult(_regionCatalog?.Hash ?? string.Empty);
        }

        public IEnumerable<RegionItem> GetRegionsFromCatalog(RegionCatalog catalog)
        {
            return CacheUtils.GetRegionsFromCatalog(catalog);
        }

        public Task<IEnumerable<RegionItem>> GetRegionItemsAsync(CancellationToken cancellationToken = default)
        {
            var res = _regionCatalog?.Regions;
            return Task.FromResult(res ?? Enumerable.Empty<RegionItem>());
        }

        public IEnumerable<CityItem> GetCitiesFromCatalog(RegionCatalog catalog, int[] regionIds, bool isDorviraId = false)
        {
            return CacheUtils.GetCitiesFromCatalog(catalog, regionIds, isDorviraId);
        }

        public IEnumerable<CityItem> GetCitiesFromCatalogById(RegionCatalog regionCache, int[] cityIds, bool isDorviraId = false)
        {
            return CacheUtils.GetCitiesFromCatalogById(regionCache, cityIds, isDorviraId);
        }

        public Task<IEnumerable<CityItem>> GetCityItemsAsync<TKey>(
            int[] regionIds,
            string pattern = null,
            int take = 50,
            Expression<Func<CityItem, TKey>> order = null,
            bool isDescSort = false,
            bool isDorviraId = false,
            CancellationToken cancellationToken = default)
        {
            var result = Enumerable.Empty<CityItem>();

            // With no region ids every region matches; isDorviraId chooses whether ids are
            // compared with DorviraRegionId or RegionId.
            var isAnyRegion = regionIds.IsNullOrEmpty();
            var cachedCities = _regionCatalog?.Cities?.AsEnumerable();
            if (cachedCities is not null)
            {
                // Without a pattern only the region filter applies; with one, a city also needs a
                // non-empty Name containing the pattern, ignoring case, so "abc" matches "xABCy".
                cachedCities = string.IsNullOrEmpty(pattern) ?
                               isAnyRegion ? cachedCities : cachedCities.Where(o => regionIds.Any(id => id == (isDorviraId ? o.DorviraRegionId : o.RegionId))) :
                               cachedCities.Where(o => (isAnyRegion || regionIds.Any(id => id == (isDorviraId ? o.DorviraRegionId : o.RegionId))) &&
                                                       (!string.IsNullOrEmpty(o.Name) && o.Name.Contains(pattern, StringComparison.InvariantCultureIgnoreCase)));
                if (order is not null)
                {
                    // The expression is compiled to a delegate for LINQ to Objects, and the
                    // ordering runs before Take, so take keeps the first cities in that order.
                    var func = order.Compile();
                    cachedCities = isDescSort ? cachedCities.OrderByDescending(func) : cachedCities.OrderBy(func);
                }

                // DistinctBy runs after Take, so duplicates lower the count: take 3 over ids 5, 5,
                // 7, 8 yields only 5 and 7.
                result = cachedCities.Skip(0).Take(take).DistinctBy(x => x.Id).ToArray();
            }

            return Task.FromResult(result);
        }

        public Task<IEnumerable<CityItem>> GetCityItemsByIdAsync(int[] cityIds, bool isDorviraId = false, CancellationToken cancellationToken = default)
        {
            var result = Enumerable.Empty<CityItem>();
            var cachedCities = _regionCatalog?.Cities;
            if (cachedCities is not null)
            {
                // Results come highest SortIndex first, whatever the order of cityIds; unmatched
                // ids are simply absent, and isDorviraId compares against DorviraId instead of Id.
                result = cachedCities.OrderByDescending(o => o.SortIndex)
                                     .Where(o => cityIds.Any(id => id == (isDorviraId ? o.DorviraId : o.Id)))
                                     .ToArray();
            }

            return Task.FromResult(result);
        }

        #endregion
    }
}
