/*
 * Yields the first element of the tuple from AutotekaUtils.GetFontIconParams for a car-check
 * state, sharing the lookup that the color converter uses; one-way only.
 */
using System;
using System.Globalization;
using Galralio.Core.Common;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Xamarin.Forms;

namespace Galralio.Views.Converters
{
#pragma warning disable 618
    public class AutotekaAdvertCarCheckStatesToIconFontConverter : IValueConverter
#pragma warning restore 618
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null first element becomes an empty string, so the bound target never receives
            // null; the cast rules match the color converter.
            return AutotekaUtils.GetFontIconParams((AutotekaAdvertCarCheckStates)value).Item1 ?? string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
