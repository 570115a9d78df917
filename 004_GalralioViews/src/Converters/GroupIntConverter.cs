/*
 * Formats an int with the culture's group separators for display and parses edited text back into
 * an int. Blank or unparsable text becomes null for a generic target type and 0 otherwise.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Galralio.Core.Common;
using Xamarin.Forms;

namespace Galralio.Views.Converters
{
#pragma warning disable 618
    public class GroupIntConverter : IValueConverter
#pragma warning restore 618
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is int intval)
            {
                // N0 means grouping with no decimals, so 1234567 becomes "1,234,567" in en-US; a
                // null culture falls back to the current culture's format.
                return intval.ToString("N0", culture?.NumberFormat);
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any generic target type, such as int?, is treated as nullable, so blanks map to null
            // rather than 0.
            var isNullable = targetType?.IsGenericType ?? false;

            if (!(value is string strvalraw) || string.IsNullOrWhiteSpace(strvalraw))
            {
                return isNullable ? null : 0;
            }

            var strval = strvalraw.Trim();

            // A lone minus sign is returned as the original, untrimmed value, so a negative number
            // can be typed one character at a time.
            if (strval == "-")
            {
                return value;
            }

            var sb = strval;
            // Everything except digits and minus signs is removed before parsing, so "1 234,5"
            // becomes 12345. "12-3" and values beyond int range fail TryParse and fall back to
            // null or 0.
            if (!int.TryParse(Regex.Replace(sb, @"[^\-\d]", string.Empty), out int result))
            {
                return isNullable ? null : 0;
            }

            return result;
        }
    }
}
