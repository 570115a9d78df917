/*
 * Formats a card expiry date as it is typed. The digits of the new text are laid onto the mask "XX
 * / XX" by ToMask, and GetPosition places the cursor. Every result asks for an integer numeric
 * keyboard.
 */
using Galralio.Core.Common.Formatters.Base;
using Galralio.Core.Common.Inputs.Keyboard;
using Galralio.Core.Extensions;

namespace Galralio.Core.Common.Formatters;

public class BankCardDateFormatter : BaseDigitsFormatter, ITextFormatter
{
    public TextFormatterResult Format(TextFormatterRequest request)
    {
        if (string.IsNullOrWhiteSpace(request.NewText))
        {
            return new TextFormatterResult(request.NewText, null, default, new HKeyboard(HKeyboardType.IntegerNumeric));
        }

        var value = request.NewText.GetDigitsOnly();
        // A lone first digit other than 0 or 1 is zero-padded, so typing 5 gives "05", while 1
        // stays "1" until a second digit arrives.
        if (value.Length == 1 && value[0] is not ('1' or '0'))
        {
            value = $"0{value[0]}";
        }

        var expandedValue = ToMask(value, 'X', "XX / XX");
        if (string.IsNullOrWhiteSpace(expandedValue))
        {
            return new TextFormatterResult(string.Empty, null, default, new HKeyboard(HKeyboardType.IntegerNumeric));
        }

        var position = GetPosition(request, expandedValue);
        return new TextFormatterResult(expandedValue, null, position, new HKeyboard(HKeyboardType.IntegerNumeric));
    }
}
