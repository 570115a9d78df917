/*
 * Turns a hex color string into a Color for binding, with null mapping to Transparent.
 */
using System;
using System.Globalization;
using Galralio.Core.Common;
using Xamarin.Forms;

namespace Galralio.Views.Converters
{
#pragma warning disable 618
    public class HexStringToColorConverter : IValueConverter
#pragma warning restore 618
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only null is handled specially; every other value is passed to Color.FromHex through
            // its string form.
            return value is null ? Color.Transparent : Color.FromHex(value?.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Back-conversion gives an int only when the value's text parses as a decimal integer,
            // and null otherwise.
            if (int.TryParse(value?.ToString(), out int result))
            {
                return result;
            }

            return null;
        }
    }
}
