/*
 * Small cache helpers. One decides from an HTTP request whether its response may be cached. The
 * others read regions and cities out of a RegionCatalog and return an empty sequence instead of
 * null when the catalog is missing.
 */
using System.Net.Http;
using Galralio.Core.Extensions;
using Galralio.Core.Models.RestResponses.Common;

namespace Galralio.Core.Common.Utils
{
    public static class CacheUtils
    {
        /// <summary>
        /// Cacheable only for a non-null request with a non-empty absolute URI and no content. Any
        /// request that carries a body is excluded, whatever its method.
        /// </summary>
        public static bool IsResponseCacheable(HttpRequestMessage request)
        {
            if (request == null)
            {
                return false;
            }

            var uri = request.RequestUri.AbsoluteUri;
            var hasNoBody = request.Content == null;
            return !string.IsNullOrEmpty(uri) && hasNoBody;
        }

        public static System.Collections.Generic.IEnumerable<RegionItem> GetRegionsFromCatalog(RegionCatalog catalog)
        {
            return catalog?.Regions ?? System.Linq.Enumerable.Empty<RegionItem>();
        }

        public static System.Collections.Generic.IEnumerable<CityItem> GetCitiesFromCatalog(RegionCatalog regionCache, int[] regionIds, bool isDorviraId = false)
        {
            var items = System.Linq.Enumerable.Empty<CityItem>();

            if (regionCache == null)
            {
                return items;
            }

            // A null or empty regionIds means no region filter, so every city in the catalog is
            // returned.
            var isAnyRegion = regionIds.IsNullOrEmpty();

            // Filtering is deferred, so it runs against the catalog each time the result is
            // enumerated. isDorviraId chooses which region id is compared.
            items = System.Linq.Enumerable.Where(regionCache.Cities, o =>
                isAnyRegion || System.Linq.Enumerable.Any(regionIds, r => r == (isDorviraId ? o.DorviraRegionId : o.RegionId)));

            return items;
        }

        /// <summary>
        /// Matches cities by Id, or by DorviraId when isDorviraId is set. Unlike
        /// GetCitiesFromCatalog, an empty cityIds matches no city at all.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<CityItem> GetCitiesFromCatalogById(RegionCatalog regionCache, int[] cityIds, bool isDorviraId = false)
        {
            return regionCache == null
                ? System.Linq.Enumerable.Empty<CityItem>()
                : System.Linq.Enumerable.Where(regionCache.Cities, o =>
                    System.Linq.Enumerable.Any(cityIds, r => r == (isDorviraId ? o.DorviraId : o.Id)));
        }
    }
}
