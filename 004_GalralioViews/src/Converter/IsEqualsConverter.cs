/*
 * Returns true when the bound value and the converter parameter have equal string forms, so an
 * enum value Dark matches the parameter text "Dark"; it works one way only.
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
    public class IsEqualsConverter : IValueConverter
#pragma warning restore 618
    {
        public object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // Both sides null compare as equal and give true, while null on only one side gives
            // false.
            return value?.ToString() == parameter?.ToString();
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
