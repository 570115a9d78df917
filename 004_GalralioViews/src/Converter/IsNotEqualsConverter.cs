/*
 * Returns true when the bound value and the converter parameter differ in their string forms; it
 * works one way only.
 */
using System;
using System.Globalization;
using Galralio.Core.Common;
using Galralio.Plugin.PlatformHelper;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Galralio.Views.Converter
{
#pragma warning disable 618
    public class IsNotEqualsConverter : IValueConverter
#pragma warning restore 618
    {
        public object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // A value of 5 against parameter "5" gives false because only the text is compared,
            // and two nulls also give false.
            return value?.ToString() != parameter?.ToString();
        }

        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
