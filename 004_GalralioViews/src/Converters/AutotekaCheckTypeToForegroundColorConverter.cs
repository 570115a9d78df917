/*
 * Picks a foreground color from CoreColors for a check type, with Lite and Full each getting their
 * own color; converting back throws NotSupportedException.
 */
using System;
using System.Globalization;
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Plugin.PlatformHelper;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Galralio.Views.Converters
{
#pragma warning disable 618
    public class AutotekaCheckTypeToForegroundColorConverter : IValueConverter
#pragma warning restore 618
    {
        public object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // Any other enum value throws NotSupportedException carrying that value's name, so an
            // unmapped check type fails at binding time instead of quietly getting a color. A null
            // value fails earlier, at the unboxing cast.
            return (AutotekaCheckType)value switch
            {
                AutotekaCheckType.Lite => CoreColors.AutotekaLiteForegroundColor,
                AutotekaCheckType.Full => CoreColors.AutotekaFullForegroundColor,
                var cardType => throw new NotSupportedException(cardType.ToString()),
            };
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
