/*
 * Capitalises a typed full name word by word and, once the text ends with a space, returns the
 * remaining placeholder words as a hint. Format rebuilds the text one character at a time. It then
 * splits both Placeholder and the result with GetTextParts on Separator and skips as many
 * placeholder words as the user has already entered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galralio.Core.Common.Formatters.Base;

namespace Galralio.Core.Common.Formatters;

public class FullNameFormatter : ITextFormatter
{
    #region Constants

    private const char WordsSeparatorSymbol = ' ';
    private const char WordsJoinSymbol = '-';
    private const int DefaultMaxLength = 50;

    #endregion

    #region Properties

    public string Separator { get; set; } = " ";

    public string Placeholder { get; set; }

    public int MaxLength { get; set; } = DefaultMaxLength;

    #endregion

    #region Interface Implementations

    #region ITextFormatter

    public TextFormatterResult Format(TextFormatterRequest request)
    {
        if (string.IsNullOrEmpty(request.NewText))
        {
            return new TextFormatterResult(request.NewText, Placeholder, default);
        }

        var newText = new List<char>();
        foreach (var symbol in request.NewText)
        {
            // The check runs before each addition, so the loop stops once the list has grown past
            // MaxLength.
            if (newText.Count > MaxLength)
            {
                break;
            }

            if (newText.Count == 0)
            {
                newText.Add(char.ToUpper(symbol));
                continue;
            }

            var previousSymbol = newText.Last();
            // The character after a space or hyphen is upper-cased and every other one is lowered,
            // so "aBC-dEF" becomes "Abc-Def".
            if (previousSymbol == WordsSeparatorSymbol || previousSymbol == WordsJoinSymbol)
            {
                // первый символ в слове
                newText.Add(char.ToUpper(symbol));
                continue;
            }

            newText.Add(char.ToLower(symbol));
        }

        var resultText = string.Join(string.Empty, newText);
        // No hint is produced without a Placeholder or Separator, or while a word is still being
        // typed, that is, while the text does not end with a space.
        if (string.IsNullOrEmpty(Placeholder) || string.IsNullOrEmpty(Separator) || !string.IsNullOrEmpty(resultText) && !resultText.EndsWith(" "))
        {
            return new TextFormatterResult(resultText, null, default);
        }

        var placeholderParts = GetTextParts(Placeholder).ToArray();
        var resultTextParts = GetTextParts(resultText).ToArray();

        // Empty parts do not count as entered words, and a trailing empty part means the text
        // already ends in a separator, so none is prefixed: Placeholder "Last First Middle" with
        // text "Abc " splits into "Abc" and "", skips one word and yields "First Middle".
        var resultPlaceholder =
            (string.IsNullOrEmpty(resultTextParts.Last()) ? string.Empty : Separator)
            + string.Join(Separator, placeholderParts.Skip(resultTextParts.Count(p => !string.IsNullOrEmpty(p))));

        return new TextFormatterResult(resultText, resultPlaceholder, default);
    }

    /// <summary>
    /// Splits on Separator and keeps the empty parts that doubled or trailing separators produce.
    /// With no Separator the whole text is the single part.
    /// </summary>
    private IEnumerable<string> GetTextParts(string text)
    {
        if (string.IsNullOrEmpty(Separator))
        {
            yield return text;
            yield break;
        }

        var parts = text.Split(Separator);
        var hasItems = false;
        var lastPart = string.Empty;

        foreach (var part in parts)
        {
            if (part == Separator && hasItems && lastPart == part)
            {
                // skip duplicate separaters
                continue;
            }

            lastPart = part;
            hasItems = true;
            yield return part;
        }
    }

    #endregion

    #endregion
}
