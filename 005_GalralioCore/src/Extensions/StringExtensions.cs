/*
 * Extension methods for strings used across the core library: parsing that returns null or a
 * default instead of throwing, masking and casing, editing a URI's query string, classifying
 * vehicle identifiers by regex, checking URL, phone and deep-link schemes, filtering characters,
 * and formatting badges and versions. The methods are independent of each other. They share only
 * the pattern constants, which GetNumberType and IsNumber both read, so a change to a pattern
 * affects both, and one precompiled whitespace regex.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Galralio.Core.Common;
using static Galralio.Core.Common.Constants;
using Galralio.Core.Enums;

namespace Galralio.Core.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Built once and reused by ReplaceWhitespace. It matches runs of whitespace, so each run
        /// is replaced as a single unit.
        /// </summary>
        private static readonly Regex Whitespace = new Regex(@"\s+");

        /// <summary>
        /// VIN character set with no length limit: digits and uppercase letters except I, O and Q.
        /// Lowercase input never matches.
        /// </summary>
        private const string IsVinRegex = "^[0-9A-HJ-NPR-Z]+$";
        /// <summary>
        /// Same character set as IsVinRegex, but requires exactly 17 characters. Only IsNumber uses
        /// it.
        /// </summary>
        private const string VinRegex = "^[0-9A-HJ-NPR-Z]{17}$";

        private const string CarNumberRegex = @"^\w{1,2}\d{3,4}\w{0,2}\d{2,3}$";
        private const string NumberRegexPattern = "\\d+";
        /// <summary>
        /// Uses the same character set as the VIN patterns plus '-', with a length of 6 to 16.
        /// </summary>
        private const string JapanBodyPattern = "^[A-HJ-NPR-Z0-9-]{6,16}$";

        /// <summary>
        /// Parses with the current culture and returns 0 when the text is null or not a number.
        /// </summary>
        public static double ToDouble(this string value) =>
            Double.TryParse(value ?? String.Empty, out var val) ? val : default;

        /// <summary>
        /// Parses with invariant culture and NumberStyles.Any, so "1.5" gives 1.5 whatever the
        /// current culture is.
        /// </summary>
        public static double? ToNullableDouble(this string value) =>
            Double.TryParse(value, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out double intValue)
                ? intValue
                : null;

        public static int? ToNullableInt(this string value) => int.TryParse(value, out var intValue)
            ? intValue
            : null;

        /// <summary>
        /// Removes every non-digit before parsing: "12 345 km" gives 12345 and "-5" gives 5. Text
        /// with no digits gives an empty string, which parses to null. A value that overflows int
        /// also gives null.
        /// </summary>
        public static int? ToNullableIntSafe(this string value)
            => value == null
                ? null
                : int.TryParse(new string(value.ToCharArray().Where(char.IsDigit).ToArray()), out var intValue)
                    ? intValue
                    : null;

        public static long? ToNullableLong(this string value) => long.TryParse(value, out var longValue)
            ? longValue
            : null;

        public static bool IsNullOrEmpty(this string value) => String.IsNullOrEmpty(value);
        public static bool IsNotNullOrEmpty(this string value) => !value.IsNullOrEmpty();

        public static bool IsNullOrWhiteSpace(this string value) => String.IsNullOrWhiteSpace(value);
        public static bool IsNotNullOrWhiteSpace(this string value) => !value.IsNullOrWhiteSpace();

        /// <summary>
        /// Whitespace-only text counts as missing, so "  " returns defaultValue.
        /// </summary>
        public static string GetValue(this string value, string defaultValue = null) =>
            value.IsNotNullOrWhiteSpace() ? value : defaultValue;

        /// <summary>
        /// A null object becomes an empty string before the string overload runs.
        /// </summary>
        public static string ToCamelCase(this object value) => (value?.ToString() ?? string.Empty).ToCamelCase();

#pragma warning disable SA1611
        public static string ToCamelCase(this string value)
        {
            var valueString = value ?? String.Empty;

            // Only text of two or more characters is changed, so "A" stays "A" while "Name"
            // becomes "name".
            if (valueString.Length > 1)
            {
                valueString = char.ToLowerInvariant(valueString[0])
                    + valueString.Substring(1, valueString.Length - 1);
            }

            return valueString;
        }
#pragma warning restore SA1611

        /// <summary>
        /// Returns the first run of digits, for example "abc 12 x 34" gives "12". It returns null
        /// when the text is empty or has no digits.
        /// </summary>
        public static string GetFirstNumber(this string value)
        {
            if (value.IsNullOrEmpty())
            {
                return null;
            }

            var matcher = Regex.Match(value, NumberRegexPattern);
            return matcher.Value.IsNotNullOrEmpty()
                ? matcher.Value
                : null;
        }

        public static int? FromMileageFormat(this string value)
        {
            if (value.IsNullOrEmpty())
            {
                return null;
            }

            // Parses using the number format stored in Mileage.numberFormatInfo. Text that fails
            // to parse gives null.
            return int.TryParse(value, NumberStyles.Any, Mileage.numberFormatInfo, out var result)
                ? result
                : null;
        }

        #region Mask`s

        /// <summary>
        /// Walks the mask and copies each literal character. Each substituteChar takes the next
        /// character of value, and any mask slot left after value runs out becomes a space.
        /// Characters of value beyond the mask's slot count are dropped.
        /// </summary>
        public static string ToMask(this string value, string mask, char substituteChar = 'X')
        {
            int valueIndex = 0;

            return new string(mask.Select(
                maskChar => maskChar != substituteChar
                    ? maskChar
                    : valueIndex < value.Length
                        ? value[valueIndex++]
                        : ' ').ToArray());
        }

        /// <summary>
        /// For example, "9161234567" becomes "+7 (916) 123-45-67".
        /// </summary>
        public static string ToPhoneMask(this string value) => value.ToMask("+7 (XXX) XXX-XX-XX");

        #endregion

        #region Query parameters

        public static string AddQueryParameterToUri(this string uri, string paramName, string paramValue) =>
            uri.AddQueryParameterToUri(new Dictionary<string, string>
            {
                {paramName, paramValue}
            });

        /// <summary>
        /// The text must be an absolute URI, because the Uri constructor rejects relative ones.
        /// </summary>
        public static string AddQueryParameterToUri(
            this string uri,
            IReadOnlyDictionary<string, string> queries) =>
            new Uri(uri)
                .AddQueryParameterToUri(queries)
                .ToString();

        public static Uri AddQueryParameterToUri(
            this Uri uri,
            IReadOnlyDictionary<string, string> queries)
        {
            var uriBuilder = new UriBuilder(uri);

            // Parses the existing query string so that parameters already present are kept.
            NameValueCollection query = HttpUtility.ParseQueryString(uriBuilder.Query);

            foreach (var parameter in queries)
            {
                // The indexer replaces any existing value for the key, so a parameter given again
                // overwrites the old one instead of being duplicated.
                query[parameter.Key] = parameter.Value;
            }

            // The collection's ToString URL-encodes the names and values when it writes the query
            // back.
            uriBuilder.Query = query.ToString();

            return uriBuilder.Uri;
        }

        #endregion

        #region Number validators

        /// <summary>
        /// Check if string is a number
        /// </summary>
        public static NumberType? GetNumberType(this string number)
        {
            // The checks run in order, and the first match wins. Any 6 to 16 character string from
            // the VIN character set that fails the registration pattern is returned as
            // JapanBodyNumber. As a result, Vin is reached only for shorter or longer strings,
            // such as 17 characters. A null number throws from Regex.IsMatch.
            if (Regex.IsMatch(number, CarNumberRegex))
            {
                return NumberType.CarRegistration;
            }

            if (Regex.IsMatch(number, JapanBodyPattern))
            {
                return NumberType.JapanBodyNumber;
            }

            if (Regex.IsMatch(number, IsVinRegex))
            {
                return NumberType.Vin;
            }

            return null;
        }

        /// <summary>
        /// Check if string is an exact type of number
        /// </summary>
        public static bool IsNumber(this string number, NumberType type) => type switch
        {
            NumberType.Vin => Regex.IsMatch(number, VinRegex),
            NumberType.CarRegistration => Regex.IsMatch(number, CarNumberRegex),
            NumberType.JapanBodyNumber => Regex.IsMatch(number, JapanBodyPattern),
            _ => false
        };

        #endregion

        #region Parsers

        public static bool IsUrl(this string val) => val.IsUrl(out _);

        /// <summary>
        /// Only absolute http and https URIs count. When parsing succeeds but the scheme differs,
        /// the method returns false yet result still holds the parsed Uri.
        /// </summary>
        public static bool IsUrl(this string val, out Uri result)
        {
            result = null;
            return !string.IsNullOrWhiteSpace(val)
                   && Uri.TryCreate(val, UriKind.Absolute, out result)
                   && (result.Scheme == Uri.UriSchemeHttp || result.Scheme == Uri.UriSchemeHttps);
        }

        public static bool IsPhone(this string val) => val.IsPhone(out _);

        /// <summary>
        /// Accepts only absolute URIs with the "tel" scheme. As in IsUrl, result may be non-null
        /// even when the method returns false.
        /// </summary>
        public static bool IsPhone(this string val, out Uri result)
        {
            result = null;
            return !string.IsNullOrWhiteSpace(val)
                   && Uri.TryCreate(val, UriKind.Absolute, out result)
                   && result.Scheme == "tel";
        }

        /// <summary>
        /// Accepts only absolute URIs whose scheme is "galralio".
        /// </summary>
        public static bool IsDeepLink(this string val)
            => !string.IsNullOrWhiteSpace(val)
               && Uri.TryCreate(val, UriKind.Absolute, out var result)
               && result.Scheme == "galralio";

        #endregion

        /// <summary>
        /// Uses the current culture's casing rules.
        /// </summary>
        public static string ToTitleCase(this string value) =>
            CultureInfo.CurrentCulture.TextInfo.ToTitleCase(value);

        /// <summary>
        /// Returns at most lenght characters, or the whole string when it is shorter. Null gives an
        /// empty string.
        /// </summary>
        public static string TakeFirstSymbols(this string value, int lenght)
            => value != null
                ? value.Substring(0, Math.Min(value.Length, lenght) - 0)
                : string.Empty;

        /// <summary>
        /// Null, empty or whitespace-only text gives a space, not an exception.
        /// </summary>
        public static char TakeFirstSymbol(this string value)
            => !string.IsNullOrWhiteSpace(value)
                ? value[0]
                : ' ';

        #region Formatters

        public static string Format(this string format, object arg0) => string.Format(format, arg0);

        public static string Format(this string format, object arg0, object arg1) =>
            string.Format(format, arg0, arg1);

        public static string Format(this string format, object arg0, object arg1, object arg2) =>
            string.Format(format, arg0, arg1, arg2);

        public static string Format(this string format, params object[] args) => string.Format(format, args);

        #endregion

        #region Regex
        /// <summary>
        /// char.IsDigit also accepts non-ASCII Unicode digits. GetDigitsOnly, below, keeps only
        /// 0-9.
        /// </summary>
        public static bool IsDigitsOnly(this string str) => !string.IsNullOrWhiteSpace(str) && str.All(char.IsDigit);

        /// <summary>
        /// For example, "+7 (916) 12" gives "791612".
        /// </summary>
        public static string GetDigitsOnly(this string str) => string.IsNullOrWhiteSpace(str)
            ? string.Empty
            : Regex.Replace(str, @"[^0-9]", "");

        public static string GetLatinsOnly(this string str) => string.IsNullOrWhiteSpace(str)
            ? string.Empty
            : Regex.Replace(str, @"[^a-zA-Z]", "");

        public static string GetLatinsAndDigits(this string str) => string.IsNullOrWhiteSpace(str)
            ? string.Empty
            : Regex.Replace(str, @"[^a-zA-Z\d]", "");
        #endregion

        #region Parsers

        /// <summary>
        /// Matching ignores case. "true", "t" and "1" give true, null gives null, and any other
        /// text, including "false" and "", gives false.
        /// </summary>
        public static bool? ToBoolean(this string value) => value?.ToLowerInvariant() switch
        {
            "true" => true,
            "t" => true,
            "1" => true,
            null => null,
            _ => false
        };

        /// <summary>
        /// Parses with the current culture. Empty or unparsable text gives null.
        /// </summary>
        public static DateTime? ToDateTime(this string value) => string.IsNullOrEmpty(value)
            ? null
            : DateTime.TryParse(value, out DateTime result)
                ? result
                : null;

        /// <summary>
        /// Removes spaces, then turns "/" into "/20" so that a two-digit year yy becomes 20yy for
        /// the "MM/yyyy" format. The day is set to 1. Input must therefore carry a two-digit year.
        /// </summary>
        public static DateTime? ToDateTimeFromMMyy(this string value) => DateTime.TryParseExact(
            value?.Replace(" ", "").Replace("/", "/20"),
            "MM/yyyy",
            CultureInfo.InvariantCulture,
            DateTimeStyles.AssumeLocal,
            out DateTime result)
            ? result
            : null;

        #endregion

        public static string HighlightSubstringWithHtmlTag(this string input, string highlight)
        {
            // Null or empty arguments return input unchanged.
            if (highlight.IsNullOrEmpty()
                || input.IsNullOrEmpty())
            {
                return input;
            }

            // highlight is matched as literal text, so characters such as '.' or '(' have no
            // regex meaning. Each match keeps its original casing inside the tag.
            return Regex.Replace(input, Regex.Escape(highlight), (m) => $"<b>{m}</b>", RegexOptions.IgnoreCase);
        }

        public static bool TryParseVersion(this string input, out Version result) =>
            Version.TryParse(input.VersionFormat(), out result);

        /// <summary>
        /// Removes surrounding spaces and dots, then appends ".0" when no dot remains, because
        /// Version.TryParse needs at least a major and a minor part. For example, " 2. " becomes
        /// "2.0". Blank input gives an empty string, which fails to parse.
        /// </summary>
        public static string VersionFormat(this string version)
        {
            if (string.IsNullOrWhiteSpace(version))
            {
                return string.Empty;
            }

            version = version.Trim(' ').Trim('.');
            if (!version.Contains('.'))
            {
                version += ".0";
            }

            return version;
        }

        /// <summary>
        /// Each whitespace run becomes one replacement: "a  b\tc" with "_" gives "a_b_c". Null
        /// input or a null replacement is treated as empty.
        /// </summary>
        public static string ReplaceWhitespace(this string input, string replacement = "") =>
            Whitespace.Replace(input ?? string.Empty, replacement ?? "");

        /// <summary>
        /// Drops empty entries but keeps whitespace-only ones. Null input gives an empty array.
        /// </summary>
        public static string[] SplitWithoutEmpty(this string input, string splitter = ";") =>
            input?.Split(splitter).Where(o => !string.IsNullOrEmpty(o)).VerifyToArray() ?? Array.Empty<string>();

        /// <summary>
        /// Empty entries are skipped. Any other non-numeric entry makes Convert.ToInt32 throw
        /// FormatException. Null input gives an empty array.
        /// </summary>
        public static int[] ToIntArray(this string input, string splitter = ",") =>
            input?.Split(splitter).Where(o => !string.IsNullOrEmpty(o)).Select(n => Convert.ToInt32(n)).VerifyToArray() ?? Array.Empty<int>();

        public static string ToBadgeFormat(this int badgeNumber)
        {
            // The cases are checked from largest to smallest. Above 99999 the result is "∞". For
            // 10000 to 99999 the first two digits are followed by K, so 12345 gives "12K". For
            // 1000 to 9999 the thousands are shown with one decimal after a comma, and a zero
            // decimal is dropped: 1500 gives "1,5K" and 1000 gives "1K". Smaller and negative
            // values are shown in full.
            return badgeNumber switch
            {
                int n when n > 99999 => "∞",
                int n when n > 9999 => $"{badgeNumber / 10000}{(badgeNumber / 1000 % 10)}K",
                int n when n > 999 => badgeNumber / 100 % 10 == 0 ? $"{(badgeNumber / 1000)}K" : $"{(badgeNumber / 1000)},{(badgeNumber / 100 % 10)}K",
                _ => badgeNumber.ToString()
            };
        }

        /// <summary>
        /// Remove ViewModel from input.
        /// </summary>
        /// <param name="str"> Input string.</param>
        public static string RemoveVM(this string str)
        {
            // Removes every occurrence, so "MainViewModel" gives "Main".
            return str.Replace("ViewModel", string.Empty);
        }
    }
}
