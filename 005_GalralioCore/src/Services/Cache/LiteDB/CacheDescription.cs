/*
 * Pairs a cached dataset's name with the hash of the stored data, as the region catalog does.
 */
namespace Galralio.Core.Services.Cache.LiteDB
{
    public class CacheDescription
    {
        public string CacheName { get; set; } = string.Empty;

        public string Hash { get; set; } = string.Empty;
    }
}
