/*
 * Classifies a payment card from either a number or a scheme name, and maps the resulting CardType
 * to a logo resource name. Numeric input is matched on leading-digit prefixes, with a fallback on
 * length. Non-numeric input is matched by lowercase name, and unmatched text falls back to
 * Universal.
 */
using Galralio.Core.Enums;

namespace Galralio.Core.Extensions;

public static class CardTypeExtensions
{
    /// <summary>
    /// A null long? formats as an empty string, which the string overload turns into Unknown.
    /// </summary>
    public static CardType GetCardType(this long? value)
    {
        return GetCardType(value.ToString());
    }

    public static CardType GetCardType(this int? value)
    {
        return GetCardType(value.ToString());
    }

    public static CardType GetCardType(this string? value)
    {
        value = value?.GetLatinsAndDigits();
        if (string.IsNullOrWhiteSpace(value))
            return CardType.Unknown;

        return value.IsDigitsOnly()
            ? CardTypeByNumber(value)
            : GetCardTypeByName(value);
    }

    public static string GetCardTypeLogo(this CardType value)
    {
        return value switch
        {
            CardType.Mir => "img_mir",
            CardType.Visa => "img_visa",
            CardType.MasterCard => "img_mastercard",
            CardType.Maestro => "img_maestro",
            CardType.JCB => "img_jcb",
            CardType.Unionpay => "img_unionpay",
            CardType.Universal => "img_universal",
            _ => string.Empty
        };
    }

    private static CardType CardTypeByNumber(this string cardNumber)
    {
        // This is reached only with non-blank, digit-only text, so the first character parses. A
        // leading 4 gives Visa even for a one-digit input.
        if (int.Parse(cardNumber[..1]) == 4)
        {
            return CardType.Visa;
        }

        if (cardNumber.Length < 2)
        {
            return CardType.Unknown;
        }

        var mainValue = int.Parse(cardNumber[..2]);
        // Arm order matters. 52 matches MasterCard before the wider 50–58 Maestro range, 62
        // matches Unionpay before 60–69, and 57 falls through to Maestro.
        CardType? cardType = mainValue switch
        {
            >= 51 and <= 55 => CardType.MasterCard,
            62 => CardType.Unionpay,
            >= 50 and <= 58 or >= 60 and <= 69 => CardType.Maestro,
            35 => CardType.JCB,
            _ => null
        };

        if (cardType == null)
        {
            if (cardNumber.Length < 4)
            {
                return CardType.Unknown;
            }

            mainValue = int.Parse(cardNumber[..4]);
            cardType = mainValue switch
            {
                >= 2200 and <= 2204 => CardType.Mir,
                >= 2221 and <= 2720 => CardType.MasterCard,
                2131 => CardType.JCB,
                _ => null
            };
        }

        // With no prefix match, a length of 12 to 19 gives Universal. For example, a 13-digit
        // number starting 3012 matches neither 30 nor 3012, so it yields Universal; otherwise the
        // result is Unknown.
        return cardType ?? (cardNumber.Length is >= 12 and <= 19
            ? CardType.Universal
            : CardType.Unknown);
    }

    private static CardType GetCardTypeByName(this string value)
    {
        value = value?.ToLowerInvariant().GetLatinsOnly();
        // Matching is case-insensitive because of ToLowerInvariant. Unmatched names give
        // Universal, not Unknown.
        return value switch
        {
            "visa" => CardType.Visa,
            "mastercard" => CardType.MasterCard,
            "maestro" => CardType.Maestro,
            "mir" => CardType.Mir,
            "jcb" => CardType.JCB,
            "unionpay" => CardType.Unionpay,
            _ => CardType.Universal
        };
    }
}
