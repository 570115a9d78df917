using System;
using System.Globalization;
using Xamarin.Forms;

namespace Galralio.Views.Converters
{
#pragma warning disable 618
    /// <summary>
    /// A date as its short time text (e.g. 14:05); anything else gives an empty string.
    /// </summary>
    public class DateTimeToShortTimeConverter : IValueConverter
#pragma warning restore 618
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DateTime dateTime ? dateTime.ToString("t", culture) : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
