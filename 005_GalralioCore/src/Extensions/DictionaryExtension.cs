/*
 * Reads typed values out of dictionaries by key, mostly from dictionaries whose values are arrays,
 * where only the first element counts. The scalar getters fetch text through a GetStringValue
 * overload, then parse it with the string helpers (ToNullableInt, ToBoolean and similar). They
 * return null when the key is missing or, for array dictionaries, when the text is blank. The
 * array getters go through GetStringArrayValue and the VerifyToArray overloads, which drop nulls
 * and repeats. It also renders a dictionary as text and adds lowercased copies of string keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Galralio.Core.Extensions
{
    public static class DictionaryExtension
    {
        public static string ToText<TKey, TValue>(this IDictionary<TKey, TValue> dictionary)
        {
            // A null dictionary gives an empty string. Otherwise each pair becomes "Key: Value"
            // plus a newline, and Trim strips the final newline, so {a:1, b:2} yields "a: 1" and
            // "b: 2" on two lines.
            return dictionary == null
                ? string.Empty
                : string.Concat(dictionary.Select(a => $"{a.Key}: {a.Value}{Environment.NewLine}"))
                    .Trim();
        }

        /// <summary>
        /// A missing key and a null stored value both give null. A null dictionary throws, because
        /// TryGetValue is called on it directly.
        /// </summary>
        public static string GetStringValue<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key) =>
            dictionary.TryGetValue(key, out var val) 
                ? val?.ToString() 
                : null;

        public static int? GetIntValue<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            var val = GetStringValue(dictionary, key);
            return val == null ? default(int?) : val.ToNullableInt();
        }

        /// <summary>
        /// Only the first array element is used, so {"id": ["5", "7"]} gives "5". A missing key, a
        /// null array, an empty array or a null first element all give null.
        /// </summary>
        public static string GetStringValue<TKey, TValue>(this IDictionary<TKey, TValue[]> dictionary, TKey key) =>
            dictionary.TryGetValue(key, out var arrayVals)
                ? arrayVals?.FirstOrDefault()?.ToString()
                : null;

        /// <summary>
        /// A null dictionary, a missing key or text that does not parse as a Guid all give null.
        /// </summary>
        public static Guid? GetGuidValue<TKey, TValue>(this IDictionary<TKey, TValue> data, TKey key) =>
            Guid.TryParse(data?.GetStringValue(key) ?? string.Empty, out var tempVal)
                ? tempVal
                : default(Guid?);

        public static bool TryGetGuidValue<TKey, TValue>(this IDictionary<TKey, TValue> data, TKey key, out Guid? value)
        {
            value = data.GetGuidValue(key);
            return value.HasValue;
        }

        /// <summary>
        /// The out value is never null, because a missing entry becomes an empty string. The result
        /// is false for whitespace-only text, but value still holds that text.
        /// </summary>
        public static bool GetStringValue<TKey, TValue>(this IDictionary<TKey, TValue[]> dictionary, TKey key, out string value)
        {
            value = dictionary.GetStringValue(key) ?? string.Empty;
            return !string.IsNullOrWhiteSpace(value);
        }

        public static int? GetIntValue<TKey, TValue>(this IDictionary<TKey, TValue[]> dictionary, TKey key)
        {
            // The int, bool, long and double getters below share this pattern: blank or missing
            // text gives null, and anything else is handed to the string parser.
            return !dictionary.GetStringValue(key, out var stringValue)
                ? default(int?)
                : stringValue.ToNullableInt();
        }

        public static bool? GetBoolValue<TKey, TValue>(this IDictionary<TKey, TValue[]> dictionary, TKey key)
        {
            return !dictionary.GetStringValue(key, out var stringValue)
                ? default(bool?)
                : stringValue.ToBoolean();
        }

        public static long? GetLongValue<TKey, TValue>(this IDictionary<TKey, TValue[]> dictionary, TKey key)
        {
            return !dictionary.GetStringValue(key, out var stringValue)
                ? default(long?)
                : stringValue.ToNullableLong();
        }

        public static double? GetDoubleValue<TKey, TValue>(this IDictionary<TKey, TValue[]> dictionary, TKey key)
        {
            return !dictionary.GetStringValue(key, out var stringValue)
                ? default(double?)
                : stringValue.ToNullableDouble();
        }

        /// <summary>
        /// Each element is turned into a string, with null becoming empty. The string VerifyToArray
        /// overload then drops blank entries and repeats, so ["a", null, "a", "b"] gives ["a",
        /// "b"]. A missing key or a null array gives null rather than an empty array.
        /// </summary>
        public static string[] GetStringArrayValue<TKey, TValue>(this IDictionary<TKey, TValue[]> dictionary, TKey key, char separator = ';') =>
            dictionary.TryGetValue(key, out var arrayVals)
                ? arrayVals?.Select(a => a?.ToString() ?? string.Empty)?.VerifyToArray()
                : null;

        public static double[] GetDoubleArrayValue<TKey, TValue>(this IDictionary<TKey, TValue[]> dictionary, TKey key)
        {
            var vals = dictionary.GetStringArrayValue(key, separator: ';');
            // A missing key, or no non-blank entries, gives null. Otherwise each string is parsed,
            // and the nullable-struct VerifyToArray overload discards null results and repeats.
            return vals?.Any() != true 
                ? null 
                : vals.Select(a => a.ToNullableDouble()).VerifyToArray();
        }

        public static int[] GetIntArrayValue<TKey, TValue>(this IDictionary<TKey, TValue[]> dictionary, TKey key)
        {
            var vals = dictionary.GetStringArrayValue(key, separator: ';');
            return vals?.Any() != true 
                ? null 
                : vals.Select(a => a.ToNullableInt()).VerifyToArray();
        }

        public static IDictionary<string, TValue> ToLowerInvariant<TValue>(this IDictionary<string, TValue> dictionary)
        {
            // Null or empty input is returned as is; otherwise the same instance is changed in
            // place and returned.
            if (dictionary.IsNullOrEmpty())
            {
                return dictionary;
            }

            // The keys are copied first because the loop writes to the dictionary while iterating.
            // Each value is stored again under the lowercased key, and the original-case entries
            // stay. When two keys differ only by case, the one processed last decides the
            // lowercase entry.
            foreach (var key in dictionary.Keys.ToArray())
            {
                dictionary[key.ToLowerInvariant()] = dictionary[key];
            }

            return dictionary;
        }
    }
}
