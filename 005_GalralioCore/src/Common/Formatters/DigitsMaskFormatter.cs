/*
 * Applies a configurable digit mask: the digits of the new text fill the UnMaskedCharacter slots
 * of Mask through ToMask, GetPosition places the cursor, and an integer numeric keyboard is
 * requested.
 */
using Galralio.Core.Common.Formatters.Base;
using Galralio.Core.Common.Inputs.Keyboard;
using Galralio.Core.Extensions;

namespace Galralio.Core.Common.Formatters;

public class DigitsMaskFormatter : BaseDigitsFormatter, ITextFormatter
{
    #region Properties

    public string? Mask { get; set; }

    public char? UnMaskedCharacter { get; set; }

    #endregion

    #region Interface Implementations

    #region ITextFormatter

    public TextFormatterResult Format(TextFormatterRequest request)
    {
        // Without text, a Mask or a slot character, the new text passes through unchanged with no
        // cursor position.
        if (string.IsNullOrWhiteSpace(request.NewText) || string.IsNullOrWhiteSpace(Mask) || UnMaskedCharacter is null)
        {
            return new TextFormatterResult(request.NewText, null, default, new HKeyboard(HKeyboardType.IntegerNumeric));
        }

        var digits = request.NewText.GetDigitsOnly();
        // With mask "XXX-XX" and slot 'X', digits "12345" become "123-45", "123" stays "123", and
        // digits beyond the slots are dropped.
        var resultString = ToMask(digits, UnMaskedCharacter.Value, Mask);
        if (string.IsNullOrWhiteSpace(resultString))
        {
            return new TextFormatterResult(string.Empty, null, default, new HKeyboard(HKeyboardType.IntegerNumeric));
        }

        var position = GetPosition(request, resultString);
        return new TextFormatterResult(resultString, null, position, new HKeyboard(HKeyboardType.IntegerNumeric));
    }

    #endregion

    #endregion
}
