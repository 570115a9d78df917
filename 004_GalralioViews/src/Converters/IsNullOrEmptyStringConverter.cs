/*
 * Gives true when the value is null or its ToString is empty, so a whitespace string " " or a
 * number 0 gives false; it always answers the opposite of IsNotNullOrEmptyStringConverter.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Galralio.Views.Converters
{
#pragma warning disable 618
    /// <summary>
    /// True for null or an empty string.
    /// </summary>
    public class IsNullOrEmptyStringConverter : IValueConverter
#pragma warning restore 618
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.IsNullOrEmpty(value?.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
