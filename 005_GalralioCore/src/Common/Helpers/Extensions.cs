/*
 * Standalone helpers for doubles, strings, integer collections and JSON round-trip copies; none of
 * them call each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace Galralio.Core.Common.Helpers
{
    public static class Extensions
    {
        public static bool IsZero(this double val)
        {
            // double.Epsilon is the smallest positive double, so only 0 and ±Epsilon pass; 1e-10
            // returns false.
            return Math.Abs(val) <= double.Epsilon;
        }

        public static string FirstCharToUpper(this string input)
        {
            if (input == null) return null;

            return input.Length > 1 ? char.ToUpper(input[0]) + input.Substring(1) : input.ToUpper();
        }

        public static string StripNonNumeric(string value)
        {
            return Regex.Replace(value, "[^0-9]", "");
        }

        public static bool CompareNullableCollectionsInt(IEnumerable<int> source, IEnumerable<int> second)
        {
            switch (source)
            {
                case null when second == null:
                    return true;
                case null when second != null:
                case not null when second == null:
                    return false;
            }

            // Counts must match, and no element of source may be missing from second; duplicates
            // are not counted, so {1,1,2} and {1,2,2} compare equal.
            return source.Count() == second.Count() && source.Except(second).Count() == 0;
        }

        /// <summary>
        /// The copy holds only what System.Text.Json writes and reads by default, which is public
        /// properties.
        /// </summary>
        public static T CloneByJson<T>(this T obj)
        {
            var json = JsonSerializer.Serialize(obj);
            return JsonSerializer.Deserialize<T>(json);
        }
    }
}
