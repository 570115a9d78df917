/*
 * Removes every space character from the typed text, leaves other whitespace in place, and returns
 * no cursor position or keyboard.
 */
using Galralio.Core.Common.Formatters.Base;

namespace Galralio.Core.Common.Formatters;

public class EmailFormattor : ITextFormatter
{
    #region Interface Implementations

    #region ITextFormatter

    public TextFormatterResult Format(TextFormatterRequest request)
    {
        var resultString = request.NewText.Replace(" ", string.Empty);

        return new TextFormatterResult(resultString, null);
    }

    #endregion

    #endregion
}
