/*
 * Turns a HTextAlignment value into the alignment type that Forms controls use, through its Map
 * extension; the reverse direction is not supported.
 */
using System;
using System.Globalization;
using Galralio.Core.Enums;
using Galralio.Extensions.Forms;
using Xamarin.Forms;

namespace Galralio.Views.Converters;

public class TextAlignmentConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Values that are not enums give null.
        if (value is not Enum alignment)
        {
            return null;
        }

        // Only HTextAlignment is handled; every other enum type matches the discard and gives
        // null.
        return alignment switch
        {
            HTextAlignment hAlignment => hAlignment.Map(),
            _ => null
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
