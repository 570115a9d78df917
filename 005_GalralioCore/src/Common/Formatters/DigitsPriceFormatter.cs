/*
 * Formats an amount as the user types. Digits are kept, leading zeros dropped, an optional length
 * cap applied, and groups separated from the right. The grouped digits form the text, while a
 * placeholder for an empty value and the currency symbol go into the result's second argument.
 */
using System.Linq;
using System.Text;
using Galralio.Core.Common.Formatters.Base;

namespace Galralio.Core.Common.Formatters;

public class DigitsPriceFormatter : BaseDigitsFormatter, ITextFormatter
{
    #region Properties

    public string EmptyPlaceholder { get; set; }

    public string CurrencySymbol { get; set; } = "₽";

    /// <summary>
    /// A negative value means no cap, and 0 leaves no digits at all.
    /// </summary>
    public int MaxDigits { get; set; } = -1;

    public int SeparatorStep { get; set; } = 3;

    public string Separator { get; set; } = " ";

    #endregion

    #region Interface Implementations

    #region ITextFormatter

    public TextFormatterResult Format(TextFormatterRequest request)
    {
        var resultString = new string(request.NewText.Where(char.IsDigit).ToArray());
        // "0" and "000" become empty, and "007" becomes "7".
        resultString = resultString.TrimStart('0');

        if (MaxDigits >= 0 && resultString.Length > MaxDigits)
        {
            resultString = resultString.Substring(0, MaxDigits);
        }

        // Grouping runs on the reversed digits so that groups count from the right: "1234567"
        // reversed is "7654321", grouped it is "765 432 1", and reversed back it is "1 234 567".
        resultString = new string(resultString.Reverse().ToArray());
        var stringBuilder = new StringBuilder();
        for (var i = 0; i < resultString.Length; i++)
        {
            if (i != 0 && i % SeparatorStep == 0)
            {
                stringBuilder.Append(Separator);
            }

            stringBuilder.Append(resultString[i]);
        }

        var builderString = new string(stringBuilder.ToString().Reverse().ToArray());

        var position = GetPosition(request, builderString);
        var priceText = string.Empty;
        // resultString still holds only the digits here, so the placeholder appears only when no
        // digits remain, and a non-empty CurrencySymbol follows after a non-breaking space.
        if (string.IsNullOrEmpty(EmptyPlaceholder) == false && resultString.Length == 0)
        {
            priceText += EmptyPlaceholder;
        }

        if (string.IsNullOrEmpty(CurrencySymbol) == false)
        {
            priceText += "\u00A0" + CurrencySymbol;
        }

        return new TextFormatterResult(builderString, priceText, position);
    }

    #endregion

    #endregion
}
