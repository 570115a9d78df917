using System;
using System.Globalization;
using Xamarin.Forms;

namespace Galralio.Views.Converters
{
#pragma warning disable 618
    /// <summary>
    /// A double as text and back; text that is not a number goes back as 0.
    /// </summary>
    public class DoubleToStringConverter : IValueConverter
#pragma warning restore 618
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is double d ? d.ToString(culture) : value?.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return double.TryParse(value?.ToString(), NumberStyles.Any, culture, out var result) ? result : 0d;
        }
    }
}
