/*
 * Shared helpers for the digit formatters. ToMask lays digits onto a mask, and GetPosition,
 * through CalcPosition, works out where the cursor lands in the formatted text after an edit.
 */
using System;
using System.Text;
using Galralio.Core.Common.Formatters.Base;

namespace Galralio.Core.Common.Formatters;

public class BaseDigitsFormatter
{
    #region Methods

    /// <summary>
    /// Copies each mask literal and fills each unMaskChar slot with the next value character,
    /// stopping as soon as the value runs out, so trailing literals never appear: with mask "XX /
    /// XX", "123" gives "12 / 3", "12" gives "12" and "12345" gives "12 / 34".
    /// </summary>
    protected static string ToMask(string value, char? unMaskChar, string mask)
    {
        var valueIndex = 0;
        var sb = new StringBuilder();
        for (var i = 0; i < mask.Length; i++)
        {
            if (valueIndex >= value.Length)
            {
                break;
            }

            var c = mask[i];
            if (c == unMaskChar)
            {
                var valueChar = value[valueIndex++];
                sb.Append(valueChar);
            }
            else
            {
                sb.Append(c);
            }
        }

        return sb.ToString();
    }

    /// <summary>
    /// On a deletion, a cursor that lands just after a non-digit inside the text is pulled back to
    /// just after the nearest earlier digit: in "12 / 3", position 5 becomes 2, so backspace does
    /// not stop on separators.
    /// </summary>
    protected static int? GetPosition(TextFormatterRequest request, string resultString)
    {
        var position = CalcPosition(request, resultString);
        if (position > 0 && request.NewText.Length < request.OldText.Length)
        {
            if (position < resultString.Length && char.IsDigit(resultString[position.Value - 1]) is false)
            {
                for (var i = position.Value - 1; i > 0; i--)
                {
                    if (char.IsDigit(resultString[i]))
                    {
                        position = ++i;
                        break;
                    }
                }
            }
        }

        return position;
    }

    /// <summary>
    /// Starts from the end of the replaced range, and an edit ending at or past the old text's end
    /// puts the cursor at the result's end. Otherwise the cursor moves back for a deletion or
    /// forward for an insertion by the range width, at least 1, then adds the difference in
    /// non-digit counts between the result and the new text over their shared prefix. For example,
    /// inserting "9" at 1 in "12 / 34" gives 1+1 = 2.
    /// </summary>
    private static int? CalcPosition(TextFormatterRequest request, string resultString)
    {
        var position = request.ReplacementRange.End.Value;
        if (position >= request.OldText.Length)
        {
            // вставка на последний элемент. Отображаем в конец
            return resultString.Length;
        }

        var count = Math.Abs((request.ReplacementRange.End.Value) - (request.ReplacementRange.Start).Value);
        if (count == 0)
        {
            count = 1;
        }

        // Если было, например, удаление текста, значит нужно позиционировать курсор вперед,
        // иначе назад, чтобы курсор был на том же месте что и до этого.
        // в противном же случае отдаем позицию без инкрементации
        var newPosition = request.OldText.Length > request.NewText.Length ? position - count : position + count;

        // убираем крайние позиции
        var max = Math.Min(Math.Min(newPosition, request.NewText.Length), resultString.Length);

        // смотрим, сколько символов последовательно не цифры от позиции
        var add = 0;
        for (var i = 0; i < max; i++)
        {
            if (char.IsDigit(resultString[i]) is false)
            {
                add++;
            }

            if (char.IsDigit(request.NewText[i]) is false)
            {
                add--;
            }
        }

        return newPosition + add;
    }

    #endregion
}
