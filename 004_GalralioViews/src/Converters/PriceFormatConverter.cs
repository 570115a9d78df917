/*
 * Formats a whole-number price as currency text for display; converting back returns the value
 * unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Galralio.Views.Converters;

public class PriceFormatConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Unboxing requires a boxed int, so null or any other numeric type throws here.
        int price = (int) value;

        // Cloning gives a writable copy, so the culture's own format settings, which may be
        // read-only, are never changed.
        var numberFormat = (NumberFormatInfo) culture.NumberFormat.Clone();
        numberFormat.NumberGroupSeparator = " ";

        return price.ToString("C0", numberFormat);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value;
    }
}
