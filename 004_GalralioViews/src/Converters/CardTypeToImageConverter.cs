/*
 * Resolves a card logo from either a CardType value or any value whose text GetCardType can
 * recognise; one-way only.
 */
using System;
using System.Globalization;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Xamarin.Forms;

namespace Galralio.Views.Converters
{
#pragma warning disable 618
    public class CardTypeToImageConverter : IValueConverter
#pragma warning restore 618
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Values that are not the enum go through their string form, and a null value stays
            // null without being parsed.
            var cardType = value switch
            {
                CardType cardTypeVal => cardTypeVal,
                var _ => value?.ToString().GetCardType(),
            };

            // Null or unrecognised input returns default, which for object is null.
            if (cardType is null)
            {
                return default;
            }

            return cardType.Value.GetCardTypeLogo();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
