/*
 * Serves region and city lists by reading the cache first and, when that read fails or comes back
 * empty, downloading the region catalog, storing it in the cache and answering from the downloaded
 * catalog. All downloads go through one shared refresh task, so callers that arrive while a
 * refresh is running await that same task instead of starting another. Cache reads are wrapped so
 * their exceptions are logged and turned into empty results, which then trigger the refresh path.
 * If the download yields no catalog, the cache is queried once more as a last attempt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Logger;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Common;
using Galralio.Core.Models.RestResponses.Common;
using Galralio.Core.Services.Cache;
using Galralio.Core.Services.Settings;
using Serilog;

namespace Galralio.Core.Services.Gateway
{
    public class CommonGateway : ICommonGateway
    {
        private readonly ICacheService _cacheService;
        private readonly ICommonManager _commonManager;
        private readonly ILogger _logger;
        private readonly ISettingsService _settingsService;

        public CommonGateway(
            ICommonManager commonManager,
            ICacheService cacheService,
            ISettingsService settingsService)
        {
            _commonManager = commonManager;
            _cacheService = cacheService;
            _settingsService = settingsService;

            _logger = this.Logger();

            // Starts as an already completed task holding null, so the first BeginRefreshCache
            // call sees it as finished and starts a real refresh.
            RefreshRegionCacheTask = Task.FromResult<RegionCatalog?>(null);
        }

        private Task<RegionCatalog?> RefreshRegionCacheTask { get; set; }

        public void BeginRefreshCache()
        {
            // A new refresh starts only when the previous one has finished; the check is repeated
            // inside the lock in case another caller replaced the task in between.
            if(RefreshRegionCacheTask.IsCompleted)
            {
                lock(RefreshRegionCacheTask)
                {
                    if(RefreshRegionCacheTask.IsCompleted)
                    {
                        RefreshRegionCacheTask = RefreshRegionsCacheAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Wraps the single id into an array and uses the array overload's default sort.
        /// </summary>
        public Task<IEnumerable<CityItem>> GetRegionCitiesAsync(
            int regionId,
            string? pattern = null,
            int take = 50,
            bool isDorviraId = false,
            CancellationToken cancellationToken = default) =>
            GetRegionCitiesAsync(regionId.ToArray(), pattern, take, isDorviraId, cancellationToken);

        /// <summary>
        /// Defaults to ordering by SortIndex, descending.
        /// </summary>
        public Task<IEnumerable<CityItem>> GetRegionCitiesAsync(
            int[] regionIds,
            string? pattern = null,
            int take = 50,
            bool isDorviraId = false,
            CancellationToken cancellationToken = default) =>
            GetRegionCitiesAsync(regionIds, o => o.SortIndex, true, pattern, take, isDorviraId, cancellationToken);

        public async Task<IEnumerable<CityItem>> GetRegionCitiesAsync<TKey>(
            int[] regionIds,
            Expression<Func<CityItem, TKey>> order,
            bool isDescSort,
            string? pattern = null,
            int take = 50,
            bool isDorviraId = false,
            CancellationToken cancellationToken = default)
        {
            // The guarded cache read returns an empty sequence instead of throwing, so a cache
            // failure also leads into the refresh branch below.
            var response = (await GetCityItemsFromCacheAsync(regionIds, pattern, take, order, isDescSort, isDorviraId, cancellationToken)
                .ConfigureAwait(false))!;
            if(response.IsNullOrEmpty())
            {
                BeginRefreshCache();
                // Awaits whichever refresh is current, started here or by another caller; the
                // result is null when the download failed or returned nothing.
                var catalog = (await RefreshRegionCacheTask.ConfigureAwait(false))!;
                if(catalog != null)
                {
                    // Answers from the downloaded catalog directly rather than reading back the
                    // cache that the refresh just replaced.
                    response = _cacheService.GetCitiesFromCatalog(catalog, regionIds, isDorviraId);
                    if(!string.IsNullOrEmpty(pattern))
                    {
                        // Unlike the cache query, filtering and sorting happen here in memory over
                        // the whole catalog.
                        response = response!.Where(o => o.Name.ToLowerInvariant().Contains(pattern, StringComparison.InvariantCultureIgnoreCase));
                    }

                    // The sort expression is compiled into a delegate for this in-memory sort,
                    // while the cache query receives the expression itself.
                    var compiled = order.Compile();
                    response = isDescSort
                        ? response!.OrderByDescending(compiled)
                        : response!.OrderBy(compiled);
                }
                else
                {
                    // Without a catalog the cache is queried once more, this time unguarded, so an
                    // exception here reaches the caller.
                    response = await _cacheService.GetCityItemsAsync(
                            regionIds,
                            pattern,
                            take,
                            order,
                            isDescSort,
                            isDorviraId,
                            cancellationToken)
                        .ConfigureAwait(false);
                }
            }

            // take is applied on every path; for example, with take 50 and 200 matching cities
            // from the catalog, the first 50 in sort order are returned.
            return response!.Take(take);
        }

        public async Task<IEnumerable<CityItem>> GetCitiesAsync(
            int[] cityIds,
            bool isDorviraId = false,
            CancellationToken cancellationToken = default)
        {
            // Same cache-then-catalog fallback as the region cities lookup, but by city ids and
            // with no filtering, sorting or limit.
            var response = (await GetCityItemsFromCacheAsync(cityIds, isDorviraId, cancellationToken)
                .ConfigureAwait(false))!;
            if(response.IsNullOrEmpty())
            {
                BeginRefreshCache();
                var catalog = (await RefreshRegionCacheTask.ConfigureAwait(false))!;
                if(catalog != null)
                {
                    response = _cacheService.GetCitiesFromCatalogById(catalog, cityIds, isDorviraId);
                }
                else
                {
                    response = await _cacheService.GetCityItemsByIdAsync(cityIds, isDorviraId, cancellationToken)
                        .ConfigureAwait(false);
                }
            }

            return response!;
        }

        public Task<IEnumerable<RegionItem>> GetRegionsAsync(CancellationToken cancellationToken) =>
            GetRegionsAsync(o => o.Name, false, cancellationToken);

        /// <summary>
        /// Unlike the city lookups, any failure here, including from the unguarded second cache
        /// query, is logged and ends in an empty sequence.
        /// </summary>
        public async Task<IEnumerable<RegionItem>> GetRegionsAsync<TKey>(
            Func<RegionItem, TKey> order,
            bool isDescSort,
            CancellationToken cancellationToken)
        {
            try
            {
                var response = await GetRegionsFromCacheAsync(cancellationToken)
                    .ConfigureAwait(false);
                if(response.IsNullOrEmpty())
                {
                    BeginRefreshCache();
                    var catalog = (await RefreshRegionCacheTask.ConfigureAwait(false))!;
                    if(catalog != null)
                    {
                        response = _cacheService.GetRegionsFromCatalog(catalog);
                    }
                    else
                    {
                        response = await _cacheService.GetRegionItemsAsync(cancellationToken)
                            .ConfigureAwait(false);
                    }
                }

                return isDescSort
                    ? response!.OrderByDescending(order)
                    : response!.OrderBy(order);
            }
            catch(Exception ex)
            {
                _logger.Error(ex);
                return Enumerable.Empty<RegionItem>();
            }
        }

        /// <summary>
        /// Logs and swallows any cache exception and returns an empty sequence, so the caller
        /// handles a failed read like an empty cache.
        /// </summary>
        private async Task<IEnumerable<RegionItem>?> GetRegionsFromCacheAsync(CancellationToken cancellationToken = default)
        {
            IEnumerable<RegionItem>? result = Enumerable.Empty<RegionItem>();

            try
            {
                result = await _cacheService.GetRegionItemsAsync(cancellationToken).ConfigureAwait(false);
            }
            catch(Exception e)
            {
                _logger.Error(e);
            }

            return result;
        }

        /// <summary>
        /// Guarded cache read by city ids, with the same empty-on-failure behaviour as the region
        /// read.
        /// </summary>
        private async Task<IEnumerable<CityItem>?> GetCityItemsFromCacheAsync(
            int[] cityIds,
            bool isDorviraId = false,
            CancellationToken cancellationToken = default)
        {
            IEnumerable<CityItem>? result = Enumerable.Empty<CityItem>();

            try
            {
                result = await _cacheService.GetCityItemsByIdAsync(cityIds, isDorviraId, cancellationToken)
                    .ConfigureAwait(false);
            }
            catch(Exception e)
            {
                _logger.Error(e);
            }

            return result;
        }

        /// <summary>
        /// Guarded cache read by region ids; pattern, take and sorting are passed through to the
        /// cache.
        /// </summary>
        private async Task<IEnumerable<CityItem>?> GetCityItemsFromCacheAsync<TKey>(
            int[] regionIds,
            string? pattern,
            int take,
            Expression<Func<CityItem, TKey>> order,
            bool isDescSort,
            bool isDorviraId = false,
            CancellationToken cancellationToken = default)
        {
            IEnumerable<CityItem>? result = Enumerable.Empty<CityItem>();

            try
            {
                result = await _cacheService.GetCityItemsAsync(regionIds, pattern, take, order, isDescSort, isDorviraId, cancellationToken)
                    .ConfigureAwait(false);
            }
            catch(Exception e)
            {
                _logger.Error(e);
            }

            return result;
        }

        /// <summary>
        /// Produces the refresh result that all waiting callers share; it is null when any step
        /// throws or when the manager returns no catalog.
        /// </summary>
        private async Task<RegionCatalog?> RefreshRegionsCacheAsync()
        {
            RegionCatalog? result = null;

            try
            {
                // The stored catalog hash is sent only when the cache was last built under the
                // current app build; otherwise an empty string is sent in its place.
                var versionHash = _settingsService.LastBuildWithCacheOfRegions == HProvider.Shared.AppBuild
                    ? await _cacheService.GetRegionCatalogHashAsync().ConfigureAwait(false)
                    : string.Empty;
                
                _logger.Information("GetRegionCatalogAsync");
                result = await _commonManager.GetRegionCatalogAsync(versionHash)
                    .ConfigureAwait(false);
                _logger.Information($"GetRegionCatalogAsync. Result: {result?.Cities.Length}");
                
                // Records the current build even when the manager returned no catalog, but not
                // when the download or hash read threw.
                _settingsService.LastBuildWithCacheOfRegions = HProvider.Shared.AppBuild;

                // A null result leaves the existing cache untouched.
                if(result != null)
                {
                    await _cacheService.ReplaceAsync(result).ConfigureAwait(false);
                    _logger.Information("Regions cache replaced.");
                }
            }
            catch(Exception e)
            {
                _logger.Error(e);
            }

            return result;
        }
    }
}
