/*
 * Formats a whole number through ToValueString with an optional leading minus, places the cursor
 * with GetPosition, and returns ValueSuffix after a space as the result's second argument.
 */
using Galralio.Core.Common.Formatters.Base;
using Galralio.Core.Extensions;

namespace Galralio.Core.Common.Formatters;

public class DigitsWithGroupSeparatorsFormatter : BaseDigitsFormatter, ITextFormatter
{
    #region Properties

    public string ValueSuffix { get; set; }

    public bool CanBeNegative { get; set; }

    #endregion

    #region Interface Implementations

    #region ITextFormatter

    public TextFormatterResult Format(TextFormatterRequest request)
    {
        if (string.IsNullOrWhiteSpace(request.NewText))
        {
            return new TextFormatterResult(request.NewText, null);
        }

        var trimmedText = request.NewText.Trim();
        var digits = trimmedText.GetDigitsOnly();
        // A digit string larger than 2147483647 fails TryParse and is kept as the raw digits
        // without formatting.
        var valueString = int.TryParse(digits, out var value)
            ? value.ToValueString()
            : digits;

        // The digit string never carries a sign, so a minus at the start of the trimmed text is
        // restored only when CanBeNegative is set.
        if (CanBeNegative && trimmedText.StartsWith("-"))
        {
            valueString = "-" + valueString;
        }

        if (string.IsNullOrWhiteSpace(valueString))
        {
            return new TextFormatterResult(string.Empty, null);
        }

        var position = GetPosition(request, valueString);
        return new TextFormatterResult(valueString, " " + ValueSuffix, position);
    }

    #endregion

    #endregion
}
