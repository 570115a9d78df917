/*
 * Keeps only the characters char.IsDigit accepts, non-ASCII decimal digits included, places the
 * cursor with GetPosition, and requests no keyboard.
 */
using System.Linq;
using Galralio.Core.Common.Formatters.Base;

namespace Galralio.Core.Common.Formatters;

public class DigitsOnlyFormatter : BaseDigitsFormatter, ITextFormatter
{
    public TextFormatterResult Format(TextFormatterRequest request)
    {
        var resultString = new string(request.NewText.Where(char.IsDigit).ToArray());
        var position = GetPosition(request, resultString);
        return new TextFormatterResult(resultString, null, position);
    }
}
