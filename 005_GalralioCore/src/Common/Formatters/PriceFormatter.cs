/*
 * Formats an integer price through ToPrice, optionally with a currency symbol, and adjusts the
 * cursor that GetPosition returns.
 */
using System.Linq;
using Galralio.Core.Common.Formatters.Base;
using Galralio.Core.Extensions;

namespace Galralio.Core.Common.Formatters;

public class PriceFormatter : BaseDigitsFormatter, ITextFormatter
{
    #region Properties

    public bool AddCurrencySymbol { get; set; }

    #endregion

    #region Interface Implementations

    #region ITextFormatter

    public TextFormatterResult Format(TextFormatterRequest request)
    {
        var oldText = request.OldText;
        var newText = request.NewText;
        if (string.IsNullOrEmpty(newText))
        {
            return new TextFormatterResult(newText, null);
        }

        // With the currency symbol on, a one-character deletion from text of at least two
        // characters also cuts the last two characters of the new text before its digits are read.
        if (AddCurrencySymbol && oldText.Length - newText.Length == 1 && newText.Length >= 2)
        {
            newText = newText[..^(2)];
        }

        var chars = newText.ToCharArray().Where(o => char.IsDigit(o)).ToArray();
        // Empty digits or a value above int.MaxValue fail to parse and produce an empty text.
        var priceText = int.TryParse(new string(chars), out var price) ? price.ToPrice(SignOptions.None, AddCurrencySymbol) : string.Empty;

        var position = GetPosition(request, priceText);
        // When every remaining character of newText is a digit, the cursor from GetPosition moves
        // one place left.
        if (AddCurrencySymbol && position > 0 && chars.Length == newText.Length)
        {
            position--;
        }

        return new TextFormatterResult(priceText, null, position);
    }

    #endregion

    #endregion
}
