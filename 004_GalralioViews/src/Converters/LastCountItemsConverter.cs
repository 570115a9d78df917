/*
 * Converts a bound collection into a new list of its last N items, where N comes from the
 * converter parameter; converting back is not supported.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Galralio.Views.Converters;

public class LastCountItemsConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // The parameter is parsed from its string form, so "3" and a boxed 3 both work; a missing
        // or non-numeric parameter gives null.
        if (parameter == null || !int.TryParse(parameter.ToString(), out int selectCount))
        {
            return null;
        }

        // A non-enumerable or empty value also gives null rather than an empty list; with five
        // items and parameter "3", the last three come back.
        if (value is IEnumerable enumerableItems && enumerableItems.Cast<object>().Any())
        {
            return enumerableItems.Cast<object>().TakeLast(selectCount).ToList();
        }

        return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
