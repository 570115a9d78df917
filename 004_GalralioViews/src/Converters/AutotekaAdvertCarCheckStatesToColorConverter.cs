/*
 * Yields the second element of the tuple from AutotekaUtils.GetFontIconParams for a car-check
 * state, so this converter and the icon converter share one lookup; one-way only.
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
    public class AutotekaAdvertCarCheckStatesToColorConverter : IValueConverter
#pragma warning restore 618
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast needs the exact enum: null throws NullReferenceException and a
            // value of another type throws InvalidCastException.
            return AutotekaUtils.GetFontIconParams((AutotekaAdvertCarCheckStates)value).Item2;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
