/*
 * Implements the cache service on one LiteDbHelper shared by all instances and created on first
 * use in the platform cache directory. Catalog and city calls forward to the helper and return
 * already-completed tasks; the in-memory catalog variants go to CacheUtils instead. Clickstream
 * events are copied into cache items on Add and read back oldest first. Each returned dictionary
 * is remembered in a static map with its stored item, so Remove deletes exactly the rows that were
 * handed out. HTTP responses are stored as text with their headers and a timestamp, and are
 * dropped on read once older than their Cache-Control max-age.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Dorvira.Clickstream.Client;
using Dorvira.Clickstream.Generated;
using Galralio.Core.Common.Utils;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Cache;
using Galralio.Core.Models.RestResponses.Common;
using Galralio.Core.Services.Cache.LiteDB;

namespace Galralio.Core.Services.Cache
{
    public class LiteDbCache : ICacheService
    {
        /// <summary>
        /// Lazy in its default thread-safe mode builds the helper once even if the first calls
        /// race. An exception thrown by the factory is cached and rethrown on every later access.
        /// </summary>
        private static readonly Lazy<LiteDbHelper> LiteDb = new Lazy<LiteDbHelper>(CreateLiteDbHelper);
        /// <summary>
        /// Keys are the dictionaries handed out by GetOldestClickstreamEvents. An entry stays here
        /// until Remove is called with that same key.
        /// </summary>
        private static readonly ConcurrentDictionary<IClickstreamDictionary, ClickstreamEventCacheItem> ReturnedClickstreamEvents = new ConcurrentDictionary<IClickstreamDictionary, ClickstreamEventCacheItem>();

        public Task<IEnumerable<CityItem>> GetCityItemsByIdAsync(int[] cityIds, bool isDorviraId = false, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(LiteDb.Value.GetCityItemsById(cityIds, isDorviraId));
        }

        public IEnumerable<CityItem> GetCitiesFromCatalogById(RegionCatalog regionCache, int[] cityIds, bool isDorviraId = false)
        {
            return CacheUtils.GetCitiesFromCatalogById(regionCache, cityIds, isDorviraId);
        }

        public Task<IEnumerable<CityItem>> GetCityItemsAsync<TKey>(int[] regionIds, string pattern = null, int take = 50,
            Expression<Func<CityItem, TKey>> order = null, bool isDescSort = false, bool isDorviraId = false, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(LiteDb.Value.GetCityItems(regionIds, pattern, take, order, isDescSort, isDorviraId));
        }

        public IEnumerable<CityItem> GetCitiesFromCatalog(RegionCatalog regionCache, int[] regionIds, bool isDorviraId = false)
        {
            return CacheUtils.GetCitiesFromCatalog(regionCache, regionIds, isDorviraId);
        }

        public Task<string> GetRegionCatalogHashAsync(CancellationToken cancellationToken)
        {
            return Task.FromResult(LiteDb.Value.GetRegionCatalogHash());
        }

        public Task ReplaceAsync(RegionCatalog regionCatalog, CancellationToken cancellationToken)
        {
            LiteDb.Value.ReplaceRegionCatalog(regionCatalog);
            return Task.CompletedTask;
        }

        public Task<IEnumerable<RegionItem>> GetRegionItemsAsync(CancellationToken cancellationToken = default)
        {
            return Task.FromResult(LiteDb.Value.GetRegionItems());
        }

        public IEnumerable<RegionItem> GetRegionsFromCatalog(RegionCatalog catalog)
        {
            return CacheUtils.GetRegionsFromCatalog(catalog);
        }

        /// <summary>
        /// Only BaseClickstreamEvent values are stored; null and any other IClickstreamDictionary
        /// are ignored. Each key/value pair is copied into the item's Data.
        /// </summary>
        public void Add(IClickstreamDictionary value)
        {
            if (!(value is BaseClickstreamEvent clickstream))
                return;
            var clickstreamItem = new ClickstreamEventCacheItem();
            foreach (var property in clickstream)
            {
                clickstreamItem.Data.Add(property.Key, property.Value);
            }

            LiteDb.Value.Add(clickstreamItem);
        }

        /// <summary>
        /// Every call builds new BaseCacheClickstreamItem objects, so reading the same rows twice
        /// yields different dictionaries that each map to the stored item. The intended cycle is
        /// read, send, then pass these same objects to Remove.
        /// </summary>
        public IEnumerable<IClickstreamDictionary> GetOldestClickstreamEvents(int count)
        {
            var clickstreamEvents = LiteDb.Value.GetOldestClickstreamEvents(count);

            if (clickstreamEvents == null)
                return Enumerable.Empty<IClickstreamDictionary>();

            var result = new List<IClickstreamDictionary>();

            foreach (var cacheItem in clickstreamEvents)
            {
                var clickStreamCacheItem = new BaseCacheClickstreamItem();
                foreach (var data in cacheItem.Data)
                {
                    clickStreamCacheItem.Add(data.Key, data.Value);
                }

                result.Add(clickStreamCacheItem);
                // If the key is already present, AddOrUpdate overwrites it with the stored item
                // just read.
                ReturnedClickstreamEvents.AddOrUpdate(clickStreamCacheItem, cacheItem, (k, v) => cacheItem);
            }

            return result;
        }

        public void Remove(IEnumerable<IClickstreamDictionary> clickstreamEvents)
        {
            if (clickstreamEvents == null) 
                return;
            foreach (var eventItem in clickstreamEvents)
            {
                Remove(eventItem);
            }
        }

        /// <summary>
        /// A dictionary that was never returned, or was already removed, leaves eventItem null, and
        /// nothing is deleted.
        /// </summary>
        public void Remove(IClickstreamDictionary value)
        {
            ReturnedClickstreamEvents.TryRemove(value, out var eventItem);
            if (eventItem == null)
                return;
            LiteDb.Value.Delete(eventItem);
        }

        public int GetClickstreamEventsCount()
        {
            return LiteDb.Value.GetCurrentClickstreamEventsCount();
        }

        public bool IsResponseCacheable(System.Net.Http.HttpRequestMessage request)
        {
            return CacheUtils.IsResponseCacheable(request);
        }

        /// <summary>
        /// Rebuilds a response from the cached entry, or returns a completed task with null when no
        /// entry exists for url.
        /// </summary>
        public Task<System.Net.Http.HttpResponseMessage> GetHttpResponseAsync(string url, CancellationToken cancellationToken = default)
        {
            var httpResponseCacheItem = LiteDb.Value.GetHttpResponseCacheItem(url);

            if (httpResponseCacheItem == null)
                return Task.FromResult(default(System.Net.Http.HttpResponseMessage));

            var statusCode = httpResponseCacheItem.StatusCode;
            // The body gets an application/json UTF-8 content type when any content header value
            // contains that text; otherwise it keeps StringContent's default type.
            var content = httpResponseCacheItem.ContentHeaders
                .Any(o => o.Value.Any(a => a.Contains("application/json")))
                ? new System.Net.Http.StringContent(httpResponseCacheItem.MessageBody, Encoding.UTF8, "application/json")
                : new System.Net.Http.StringContent(httpResponseCacheItem.MessageBody);

            var responseMessage = new System.Net.Http.HttpResponseMessage((System.Net.HttpStatusCode) statusCode)
            {
                Content = content
            };

            foreach (var header in httpResponseCacheItem.Headers)
            {
                responseMessage.Headers.Add(header.Key, header.Value);
            }

            foreach (var header in httpResponseCacheItem.ContentHeaders)
            {
                // Content-Type is never copied as a raw header. A JSON one is reset to bare
                // application/json, and any other Content-Type is dropped, so the default set on
                // the new StringContent stays.
                if (header.Key == "Content-Type" && header.Value.Contains("application/json"))
                    responseMessage.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
                else if (header.Key != "Content-Type")
                    responseMessage.Content.Headers.Add(header.Key, header.Value);
            }

            var cacheControl = responseMessage.Headers.CacheControl;
            var dateTime = DateTime.FromFileTimeUtc(httpResponseCacheItem.CachedAtUtcFileTime);
            var difference = DateTime.UtcNow - dateTime;

            // Expired entries are deleted and reported as misses. For example, an entry cached 90
            // seconds ago with max-age=60 gives 90 > 60, so it is deleted. A missing Cache-Control
            // header also counts as expired. With Cache-Control present but no max-age, the lifted
            // comparison is false, and the entry is returned at any age.
            if (cacheControl == null || difference > cacheControl.MaxAge)
            {
                LiteDb.Value.Delete(httpResponseCacheItem);
                return Task.FromResult(default(System.Net.Http.HttpResponseMessage));
            }

            return Task.FromResult(responseMessage);
        }

        /// <summary>
        /// Caches only text bodies, read when the content is StringContent or either header set
        /// declares JSON; an empty or unread body stores nothing. The status code, all headers, all
        /// content headers and the current UTC file time are saved, and the helper's Add replaces
        /// any earlier entry for url.
        /// </summary>
        public async Task SetHttpResponseAsync(string url, System.Net.Http.HttpResponseMessage responseMessage, CancellationToken cancellationToken = default)
        {
            var content = string.Empty;

            if (responseMessage.Content is System.Net.Http.StringContent
                || responseMessage.Headers.IsApplicationJsonContentType()
                || responseMessage.Content.Headers.IsApplicationJsonContentType())
            {
                content = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);
            }

            if (string.IsNullOrEmpty(content))
                return;

            var cacheItem = new HttpResponseCacheItem
            {
                Url = url,
                MessageBody = content,
                StatusCode = (int) responseMessage.StatusCode,
                CachedAtUtcFileTime = DateTime.UtcNow.ToFileTimeUtc()
            };

            foreach (var header in responseMessage.Headers)
            {
                cacheItem.Headers.Add(header.Key, header.Value.ToArray());
            }

            foreach (var header in responseMessage.Content.Headers)
            {
                cacheItem.ContentHeaders.Add(header.Key, header.Value.ToArray());
            }

            LiteDb.Value.Add(cacheItem);
        }

        public void ClearHttp()
        {
            LiteDb.Value.ClearHttp();
        }

        public void ClearCache()
        {
            LiteDb.Value.ClearAllData();
        }

        /// <summary>
        /// Creates the cache directory if needed. If opening the file throws, the file is deleted
        /// and opened afresh, losing all cached data; a second failure propagates through the Lazy.
        /// </summary>
        private static LiteDbHelper CreateLiteDbHelper()
        {
            var directoryPath = HProvider.Shared.CacheDirectory;
            if (!Directory.Exists(directoryPath))
                Directory.CreateDirectory(directoryPath);

            var dbFilePath = Path.Combine(directoryPath, "galralio-cache-litedb.db");
            LiteDbHelper helper = null;
            
            try
            {
                helper = new LiteDbHelper(dbFilePath);
            }
            catch (Exception)
            {
                File.Delete(dbFilePath);
                helper = new LiteDbHelper(dbFilePath);
            }
            
            return helper;
        }
    }
}
