using System;
using System.Globalization;
using Xamarin.Forms;

namespace Galralio.Views.Converters
{
#pragma warning disable 618
    /// <summary>
    /// An int as text and back; text that is not a number goes back as 0.
    /// </summary>
    public class IntToStringConverter : IValueConverter
#pragma warning restore 618
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is int i ? i.ToString(culture) : value?.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return int.TryParse(value?.ToString(), NumberStyles.Integer, culture, out var result) ? result : 0;
        }
    }
}
