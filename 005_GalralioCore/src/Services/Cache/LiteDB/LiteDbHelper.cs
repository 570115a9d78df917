/*
 * Wraps one LiteDB file that holds the region catalog (its regions, cities and hash), queued
 * clickstream events, and cached HTTP responses keyed by URL. Writers and most readers lock on the
 * database instance, so calls from different threads are serialised. Catalog replacement deletes
 * and reinserts everything under a single lock, so no reader that takes the lock sees a
 * half-replaced catalog. Query results are materialised with ToArray inside the lock, so callers
 * never enumerate the database after the lock is released.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Galralio.Core.Common.Logger;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Cache;
using Galralio.Core.Models.RestResponses.Common;
using LiteDB;
using Serilog;

namespace Galralio.Core.Services.Cache.LiteDB
{
    class LiteDbHelper
    {
        private readonly ILiteCollection<CacheDescription> _caches;
        private readonly ILiteCollection<CityItem> _cities;
        private readonly LiteDatabase _db;
        private readonly ILiteCollection<RegionItem> _regions;
        private readonly ILiteCollection<ClickstreamEventCacheItem> _clickstreamEvents;
        private readonly ILiteCollection<HttpResponseCacheItem> _httpResponses;
        private readonly ILogger _logger;
        private readonly string _clickstreamOrderingField;
        private const string SortIndex = nameof(CityItem.SortIndex);

        /// <summary>
        /// Three indexes are created here. SortIndex on cities supports ordering. Timestamp on
        /// events supports oldest-first reads. A unique index on Url allows at most one stored
        /// response per URL.
        /// </summary>
        public LiteDbHelper(string dbPath)
        {
            _logger = this.Logger();
            _db = new LiteDatabase(dbPath);
            _caches = _db.GetCollection<CacheDescription>();
            _regions = _db.GetCollection<RegionItem>();
            _cities = _db.GetCollection<CityItem>();
            _cities.EnsureIndex(SortIndex);
            _clickstreamEvents = _db.GetCollection<ClickstreamEventCacheItem>();
            // This is a plain string, so it must match the property name on
            // ClickstreamEventCacheItem for the index and the Query.All ordering to work.
            _clickstreamOrderingField = "Timestamp";
            _clickstreamEvents.EnsureIndex(_clickstreamOrderingField);
            _httpResponses = _db.GetCollection<HttpResponseCacheItem>();
            _httpResponses.EnsureIndex(nameof(HttpResponseCacheItem.Url), true);
        }

        /// <summary>
        /// The old rows and the old hash row are removed first, so only one RegionCatalog
        /// description exists and GetRegionCatalogHash reads the new hash.
        /// </summary>
        public void ReplaceRegionCatalog(RegionCatalog regionCatalog)
        {
            lock (_db)
            {
                ClearRegion();
                _cities.InsertBulk(regionCatalog.Cities);
                _regions.InsertBulk(regionCatalog.Regions);
                var cacheHash = new CacheDescription
                {
                    CacheName = "RegionCatalog",
                    Hash = regionCatalog.Hash
                };
                _caches.Insert(cacheHash);
            }
        }

        /// <summary>
        /// This method takes no lock itself; both callers already hold the lock on _db.
        /// </summary>
        private void ClearRegion()
        {
            _regions.DeleteAll();
            _cities.DeleteAll();
            _caches.DeleteMany(o => o.CacheName == "RegionCatalog");
        }

        public void ClearHttp()
        {
            lock (_db)
            {
                _httpResponses.DeleteAll();
            }
        }

        /// <summary>
        /// Empties every collection, so GetRegionCatalogHash returns an empty string afterwards.
        /// The HTTP responses are cleared after the first lock is released, under ClearHttp's own
        /// lock.
        /// </summary>
        public void ClearAllData()
        {
            lock (_db)
            {
                ClearRegion();
                _caches.DeleteAll();
                _clickstreamEvents.DeleteAll();
            }
            ClearHttp();
        }

        /// <summary>
        /// Returns string.Empty when no catalog has been stored, for example on a fresh file or
        /// after ClearAllData.
        /// </summary>
        public string GetRegionCatalogHash()
        {
            var hash = string.Empty;
            lock (_db)
            {
                var result = _caches.Find(o => o.CacheName == "RegionCatalog");
                var cache = result?.FirstOrDefault();
                if (cache != null)
                    hash = cache.Hash;
            }
            return hash;
        }

        /// <summary>
        /// Matches cityIds against DorviraId when the flag is set and against Id otherwise, ordered
        /// by SortIndex descending. An empty cityIds array matches nothing.
        /// </summary>
        public IEnumerable<CityItem> GetCityItemsById(int[] cityIds, bool isDorviraId = false)
        {
            lock (_db)
            {
                return _cities
                    .Query()
                    .OrderByDescending(o => o.SortIndex)
                    .Where(o => cityIds.Any(id => id == (isDorviraId ? o.DorviraId: o.Id)))
                    .ToArray();
            }
        }

        /// <summary>
        /// A null or empty regionIds means any region. A non-empty pattern further keeps only
        /// cities whose non-empty Name contains it, ignoring case. The optional order expression
        /// sorts the results, ascending unless isDescSort is set.
        /// </summary>
        public IEnumerable<CityItem> GetCityItems<TKey>(int[] regionIds, string pattern = null, int take = 50, 
            Expression<Func<CityItem, TKey>> order = null, bool isDescSort = false, bool isDorviraId = false)
        {
            var isAnyRegion = regionIds.IsNullOrEmpty();
            IEnumerable<CityItem> result;
            lock (_db)
            {
                var query = _cities.Query();
                if (string.IsNullOrEmpty(pattern))
                {
                    query = isAnyRegion 
                        ? query 
                        : query.Where(o => regionIds.Any(id => id == (isDorviraId ? o.DorviraRegionId: o.RegionId)));
                }
                else
                {
                    query = query
                        .Where(o => (isAnyRegion || regionIds.Any(id => id == (isDorviraId ? o.DorviraRegionId: o.RegionId))) 
                                    && !string.IsNullOrEmpty(o.Name) && o.Name.Contains(pattern, StringComparison.InvariantCultureIgnoreCase));
                }

                if (order != null)
                {
                    query = isDescSort
                        ? query.OrderByDescending(order)
                        : query.OrderBy(order);
                }

                // Limit is applied before DistinctBy on Id, so duplicate ids shrink the result.
                // For example, take 50 with two rows sharing an Id returns 49 cities.
                result = query
                    .Skip(0).Limit(take)
                    .ToArray()
                    .DistinctBy(x => x.Id);
                
            }
            return result;
        }

        public IEnumerable<RegionItem> GetRegionItems()
        {
            IEnumerable<RegionItem> result = Enumerable.Empty<RegionItem>();
            lock (_db)
            {
                result = _regions.FindAll().ToArray();
            }
            return result;
        }

        public int GetCurrentClickstreamEventsCount()
        {
            var result = 0;
            lock (_db)
            {
                result = _clickstreamEvents.Count();
            }

            return result;
        }

        /// <summary>
        /// Returns up to count events in ascending Timestamp order, oldest first.
        /// </summary>
        public IEnumerable<ClickstreamEventCacheItem> GetOldestClickstreamEvents(int count)
        {
            IEnumerable<ClickstreamEventCacheItem> result = Enumerable.Empty<ClickstreamEventCacheItem>();
            lock (_db)
            {
                result = _clickstreamEvents.Find(Query.All(_clickstreamOrderingField, Query.Ascending), 0, count).ToArray();
            }
            return result;
        }

        /// <summary>
        /// Insert failures are logged and swallowed, so a failed event write never throws to the
        /// caller.
        /// </summary>
        public void Add(ClickstreamEventCacheItem value)
        {
            if (value == null) 
                return;
            
            lock (_db)
            {
                try
                {
                    _clickstreamEvents.Insert(value);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, $"Error on caching {nameof(ClickstreamEventCacheItem)}");
                }
            }
        }

        /// <summary>
        /// Deletes by Id, so the value must carry the Id of a stored event, as items read back by
        /// GetOldestClickstreamEvents do.
        /// </summary>
        public void Delete(ClickstreamEventCacheItem value)
        {
            if (value == null)
                return;
            
            lock (_db)
            {
                _clickstreamEvents.DeleteMany(o => o.Id == value.Id);
            }
        }

        /// <summary>
        /// Any earlier response for the same Url is deleted first, so the unique Url index accepts
        /// the insert. The delete and the insert take the lock separately.
        /// </summary>
        public void Add(HttpResponseCacheItem value)
        {
            if (value == null)
                return;
            
            Delete(value);
            
            lock (_db)
            {
                _httpResponses.Insert(value);
            }
        }

        public void Delete(HttpResponseCacheItem value)
        {
            if (value == null)
                return;
            
            lock (_db)
            {
                _httpResponses.DeleteMany(o => o.Url == value.Url);
            }
        }

        /// <summary>
        /// A null or empty url returns null without a query; otherwise this returns the entry whose
        /// Url matches exactly, or null.
        /// </summary>
        public HttpResponseCacheItem GetHttpResponseCacheItem(string url)
        {
            if (string.IsNullOrEmpty(url))
                return null;

            return _httpResponses.FindOne(o => o.Url == url);
        }
    }
}
