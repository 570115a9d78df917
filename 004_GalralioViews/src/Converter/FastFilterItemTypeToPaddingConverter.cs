/*
 * Maps a fast-filter item's position to horizontal padding for a binding. The first item gets 9
 * units on its left, the last gets 9 on its right, and every other item or non-enum value gets 3
 * on each side; converting back throws NotSupportedException.
 */
using System;
using System.Globalization;
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Plugin.PlatformHelper;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Galralio.Views.Converter
{
#pragma warning disable 618
    public class FastFilterItemTypeToPaddingConverter : IValueConverter
#pragma warning restore 618
    {
        public object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            if (value is FastFilterItemTypeEnum filterItemType)
            {
                // Thickness arguments are left, top, right, bottom, so only horizontal padding
                // ever varies.
                return filterItemType switch
                {
                    FastFilterItemTypeEnum.First => new Thickness(9, 0, 0, 0),
                    FastFilterItemTypeEnum.Last => new Thickness(0, 0, 9, 0),
                    var _ => new Thickness(3, 0, 3, 0),
                };
            }

            // Null or any value that is not the enum falls back to the middle-item padding.
            return new Thickness(3, 0, 3, 0);
        }

        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
