/*
 * Null-tolerant helpers over sequences and collections. The VerifyToArray overloads turn a
 * possibly null sequence into a distinct array, removing nulls, empty nullable values or blank
 * strings. Other helpers test for emptiness, add or remove items conditionally, count, index and
 * compare collections. DisposeWith, Update and DistinctBy are lazy and act only as their result is
 * enumerated. Several helpers build on each other: the VerifyToArray overloads on IsNullOrEmpty,
 * AddOrRemove on the add and remove helpers, and Compare on IsNullOrEmptyCollection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using Galralio.Core.Models;

namespace Galralio.Core.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Never returns null; null or empty input gives an empty array. The source is enumerated
        /// twice, once by Any and again by the filter. Repeats are removed with default equality,
        /// keeping first-seen order.
        /// </summary>
        public static T[] VerifyToArray<T>(this IEnumerable<T> value) =>
            value.IsNullOrEmpty() ? Array.Empty<T>() : value.Where(a => a != null).Distinct().ToArray();
        
        /// <summary>
        /// Unlike the other overloads, this one does not filter out null selector results, and it
        /// does not test for emptiness first.
        /// </summary>
        public static T[] VerifyToArray<TSource, T>(this IEnumerable<TSource> value, Func<TSource, T> selector) =>
            value == null ? Array.Empty<T>() : value.Select(selector).Distinct().ToArray();
        
        /// <summary>
        /// Keeps only nullable values that have a value, so {1, null, 1, 3} gives {1, 3}.
        /// </summary>
        public static T[] VerifyToArray<T>(this IEnumerable<T?> value)
            where T : struct =>
            value.IsNullOrEmpty() 
                ? Array.Empty<T>()
                : value.Where(a => a.HasValue).Select(a => a!.Value).Distinct().ToArray();

        public static string[] VerifyToArray(this IEnumerable<string> value) =>
            value.IsNullOrEmpty() 
                ? Array.Empty<string>()
                : value.Where(a => !string.IsNullOrWhiteSpace(a)).Distinct().ToArray();
        
        /// <summary>
        /// Projects each item to its Id, so the result holds distinct ids.
        /// </summary>
        public static T[] VerifyToIdsArray<T>(this IEnumerable<IBaseItem<T>> value) =>
            value.VerifyToArray(source => source.Id);
        
        /// <summary>
        /// Keeps only positive values that are defined members of T. If T defines 1 and 2, then {2,
        /// null, 0, 2, 5} gives {2}.
        /// </summary>
        public static T[] VerifyToEnumArray<T>(this IEnumerable<int?> value)
            where T : Enum =>
            value.IsNullOrEmpty() 
                ? Array.Empty<T>()
                : value.Where(a => a > 0 && Enum.IsDefined(typeof(T), a)).Cast<T>().Distinct().ToArray();

        public static bool NotNullAndAny<T>(this IEnumerable<T> source) =>
            source.NotNullAndAny(_ => true);

        public static bool NotNullAndAny<T>(this IEnumerable<T> source, Func<T, bool> anySelector) =>
            source != null && source.Any(anySelector);

        /// <summary>
        /// Returns true only when the collection was changed. A null collection or an item that is
        /// already present gives false.
        /// </summary>
        public static bool AddIfNotContains<T>(this ICollection<T> source, T item)
        {
            if (source == null || source.Contains(item)) return false;
            source.Add(item);
            return true;
        }
        
        /// <summary>
        /// Removes the item only when it is present, and returns true only in that case.
        /// </summary>
        public static bool RemoveIfNotContains<T>(this ICollection<T> source, T item)
        {
            if (source == null || !source.Contains(item)) return false;
            source.Remove(item);
            return true;
        }
        
        /// <summary>
        /// Adds the item when val is true and removes it when val is false, reporting whether
        /// anything changed.
        /// </summary>
        public static bool AddOrRemove<T>(this ICollection<T> source, T item, bool val) =>
            val ? source.AddIfNotContains(item) : source.RemoveIfNotContains(item);

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source) => source == null || !source.Any();

        public static bool IsNotNullOrEmpty<T>(this IEnumerable<T> source) => !source.IsNullOrEmpty();
        
        /// <summary>
        /// Uses the non-generic Count, so nothing is enumerated.
        /// </summary>
        public static bool IsNullOrEmptyCollection(this ICollection source) => source == null || source.Count == 0;
        
        public static bool NotNullAndAnyCollection(this ICollection source) => !source.IsNullOrEmptyCollection();

        /// <summary>
        /// Each item is added to the CompositeDisposable only when it is enumerated, so items never
        /// reached are not registered.
        /// </summary>
        public static IEnumerable<T> DisposeWith<T>(this IEnumerable<T> source, CompositeDisposable disposable)
            where T : IDisposable
        {
            foreach (var item in source)
            {
                item.DisposeWith(disposable);
                yield return item;
            }
        }
        
        /// <summary>
        /// Array.Resize allocates a new, longer array and copies into it, so callers must use the
        /// returned array. A null input gives a one-element array.
        /// </summary>
        public static T[] Append<T>(this T[] array, T item)
        {
            if (array == null) return new []{ item };
            Array.Resize(ref array, array.Length + 1);
            array[array.Length - 1] = item;
            return array;
        }

        /// <summary>
        /// Removes every element equal to the item, not just the first one. A null source gives
        /// null.
        /// </summary>
        public static T[] Remove<T>(this IEnumerable<T> array, T item) =>
            array?.Where(a => !Equals(a, item)).ToArray();
        
        public static int Count(this IEnumerable enumerable)
        {
            if (enumerable == null) return 0;
            // An ICollection reports its Count directly; any other sequence is walked in full.
            if (enumerable is ICollection collection) return collection.Count;

            var count = 0;
            var enumerator = enumerable.GetEnumerator();
            while (enumerator.MoveNext())
            {
                count++;
            }
            return count;
        }
        
        public static object ElementAt(this IEnumerable items, int position)
        {
            if (items == null) return null;
            // An IList is indexed directly, so an out-of-range position fails in the list's
            // indexer.
            if (items is IList list) return list[position];
            
            var enumerator = items.GetEnumerator();

            // The loop runs position + 1 times, so position 2 advances the enumerator three times
            // to reach the third element.
            for (var i = 0;  i <= position; ++i)
                enumerator.MoveNext();

            return enumerator.Current;
        }

        public static int GetPosition(this IEnumerable items, object item)
        {
            if (items == null) return -1;
            if (items is IList list) return list.IndexOf(item);
            
            var enumerator = items.GetEnumerator();
            var position = 0;

            while (enumerator.MoveNext())
            {
                // A null item matches a null element; otherwise the element's own Equals decides.
                if (enumerator.Current == null && item == null) return position;
                if (enumerator.Current?.Equals(item) == true) return position;
                position++;
            }

            return -1;
        }
        
        public static bool Compare<TSource>(this TSource[] first, TSource[] second)
        {
            // The same reference, including both null, is equal without further checks.
            if (first == second) return true;

            var firstIsNullOrEmpty = first.IsNullOrEmptyCollection();
            var secondIsNullOrEmpty = second.IsNullOrEmptyCollection();
            
            // A null array and an empty array count as equal.
            if (firstIsNullOrEmpty && secondIsNullOrEmpty) return true;

            if (firstIsNullOrEmpty && !secondIsNullOrEmpty || !firstIsNullOrEmpty && secondIsNullOrEmpty)
            {
                return false;
            }
            
            if (first.Length != second.Length) return false;

            // Order is ignored but duplicates matter: each distinct element must occur the same
            // number of times in both arrays, so {1,1,2} vs {1,2,2} is false while {1,1} vs {1,1}
            // is true.
            return first.GroupBy(a => a).All(g =>
                second.Count(b => EqualityComparer<TSource>.Default.Equals(b, g.Key)) == g.Count());
        }
        
        /// <summary>
        /// A null value gives an empty array rather than null.
        /// </summary>
        public static T[] ToArray<T>(this T? item) 
            where T : struct =>
            !item.HasValue ? Array.Empty<T>() : new[] { item.Value };
        
        /// <summary>
        /// The action runs lazily during enumeration, and runs again on every re-enumeration of the
        /// result.
        /// </summary>
        public static IEnumerable<T> Update<T>(this IEnumerable<T> source, Action<T> update) =>
            source.Select(item =>
            {
                update(item);
                return item;
            });
        
        public static void InvokeForEach<T>(this IEnumerable<T> enumeration, Action<T> action)
        {
            foreach (var item in enumeration)
            {
                action(item);
            }
        }

        /// <summary>
        /// Keeps the first element for each key, in source order. A null comparer makes the HashSet
        /// use the default comparer for TKey.
        /// </summary>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(
            this IEnumerable<TSource> source,
            Func<TSource, TKey> keySelector,
            IEqualityComparer<TKey> comparer = null)
        {
            var seenKeys = new HashSet<TKey>(comparer);
            foreach (var element in source)
            {
                if (seenKeys.Add(keySelector(element)))
                {
                    yield return element;
                }
            }
        }
    }
}
