using System;
using System.Collections.Generic;
using System.Linq;
using DynamicData;

namespace Galralio.Core.Extensions
{
    public static class SourceCacheExtensions
    {
        /// <summary>
        /// Adds or updates the items, then removes the keys that are no longer present; clears the cache when no items are given.
        /// This function is kind of performance heavy because the hashSet and ToArray.
        /// You can use EditDiff which is faster than Replace but it requires you to manage the changes.
        /// </summary>
        public static void ReplaceWithUpdate<TObject, TKey>(this ISourceCache<TObject, TKey> source, IEnumerable<TObject> items) where TKey : struct
        {
            source.ReplaceWithUpdate(items.VerifyToArray());
        }
        
        /// <summary>
        /// Adds or updates the items, then removes the keys that are no longer present; clears the cache when no items are given.
        /// This function is kind of performance heavy because the hashSet and ToArray.
        /// You can use EditDiff which is faster than Replace but it requires you to manage the changes.
        /// </summary>
        public static void ReplaceWithUpdate<TObject, TKey>(this ISourceCache<TObject, TKey> source, TObject[] items) where TKey : struct
        {
            // Null and empty input both clear the whole cache.
            if (items is null || items.Length < 1)
            {
                source.Clear();
                return;
            }
            
            var newKeys = items.Select(source.KeySelector).ToHashSet();
            // Deferred query: it is evaluated only after AddOrUpdate, but the new items' keys are
            // in newKeys, so they are never removed.
            var oldKeysToRemove = source.Keys.Where(a => !newKeys.Contains(a));
            source.AddOrUpdate(items);

            // Keys are removed only when some old key is missing from the new set.
            if (!oldKeysToRemove.IsNullOrEmpty())
            {
                source.RemoveKeys(oldKeysToRemove);
            }
        }
    }
}
