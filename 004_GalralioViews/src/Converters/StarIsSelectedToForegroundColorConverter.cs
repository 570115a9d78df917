/*
 * Picks a star's foreground colour from its selected flag: the warning text colour when it is
 * selected, the tertiary text colour when it is not.
 */
using System;
using System.Globalization;
using Galralio.Core.Common;
using Xamarin.Forms;

namespace Galralio.Views.Converters;

public class StarIsSelectedToForegroundColorConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // The value must be a boxed bool; null or any other type throws.
        return (bool) value ? CoreColors.TextWarning : CoreColors.TextTertiary;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // The conversion is one-way only, since a colour cannot be mapped back to a flag.
        throw new NotSupportedException();
    }
}
