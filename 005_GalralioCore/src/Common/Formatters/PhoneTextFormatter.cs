/*
 * Fits phone input to PhoneFormat by walking the prepared user input and the format side by side.
 * Preparation rewrites userInput and may set the starting offsets. The loop then copies digits
 * into digit slots, emits format literals ahead of digits, drops stray characters, and turns a
 * leading 8 or digit into "+7". phoneOut becomes the text, result collects the unfilled rest of
 * the format as a hint, and newPointer follows the cursor through per-step shifts.
 */
using System;
using System.Linq;
using Galralio.Core.Common.Formatters.Base;
using Galralio.Core.Common.Inputs.Keyboard;

namespace Galralio.Core.Common.Formatters;

public class PhoneTextFormatter : ITextFormatter
{
    #region Constants

    private const char PhoneReplaceablePrefix = '8';
    /// <summary>
    /// PointerNumber - 1 equals the length of "+7 (", the prefix built when the field is cleared.
    /// </summary>
    private const int PointerNumber = 5;

    #endregion

    #region Properties

    public string PhoneFormat { get; set; } = "+7 (999) 999-99-99";

    public bool ApplyPhoneKeyboard { get; set; } = true;

    #endregion

    #region Interface Implementations

    #region ITextFormatter

    public TextFormatterResult Format(TextFormatterRequest request)
    {
        var result = string.Empty;
        var phoneOut = string.Empty;

        var userInput = request.NewText;
        // This is the cursor just after the inserted text, and only shifts made while the input
        // offset is at or before it move newPointer.
        var pointer = request.ReplacementRange.Start.Value + request.ReplacementText.Length;
        var newPointer = pointer;
        var phoneFormatMoveSum = 0;
        var userInputMoveSum = 0;
        var isReplaceOnly = false;
        var isPrefixed = false;

        // Clearing a field that had more than one character restarts from "+7 (" with both offsets
        // at 4, so the loop only fills result with the rest of the format, "999) 999-99-99" by
        // default.
        if (request.OldText.Length > 1 && request.NewText.Length == 0)
        {
            phoneOut = "+7 (";
            userInputMoveSum = PointerNumber - 1;
            newPointer = PointerNumber - 1;
            phoneFormatMoveSum = PointerNumber - 1;
        }

        // Prepare string
        if (!string.IsNullOrWhiteSpace(request.NewText))
        {
            // More than two split parts means "+7" occurs at least twice, so every occurrence is
            // removed and only digits kept, and the loop's leading-digit branch adds a single
            // prefix back.
            if (userInput.Split("+7", StringSplitOptions.None).Length > 2)
            {
                // replace duplicate prefix
                userInput = userInput.Replace("+7", string.Empty)
                    .Where(char.IsDigit)
                    .Aggregate(string.Empty, (current, c) => current + c);
            }

            // In first input into an empty field, starting the input offset at 1 makes '7' meet
            // the format's '+', so the literal branch emits '+' and '7' then matches: typing 9
            // gives "+7 (9" with the cursor at 5.
            if (!request.NewText.Contains("+7") && string.IsNullOrWhiteSpace(request.OldText))
            {
                userInput = "+7 (" + request.ReplacementText;
                userInputMoveSum++;
            }
        }

        // For new text of 1 to 9 characters, userInput is made to start with "+7 (" where the
        // branches allow, or else rebuilt as the old text plus the replacement.
        if (request.NewText.Length >= PointerNumber - 4 && request.NewText.Length < PointerNumber + 5)
        {
            if (request.NewText.Contains("+7 ("))
            {
                userInput = request.NewText;
                userInputMoveSum++;
            }
            else if (request.ReplacementText == "+7")
            {
                userInput = "+7 (";
                userInputMoveSum++;
            }
            else if (userInput.Trim() == "+7")
            {
                userInput = "+7 (";
                userInputMoveSum++;
            }
            else if (!userInput.Contains("+7 ("))
            {
                userInput = request.OldText + request.ReplacementText;
                userInputMoveSum++;
            }
        }

        // A deletion away from the end that removed no digits, such as backspacing over a
        // separator, is flagged, so the loop re-emits the format literal at the cursor instead of
        // losing it.
        if (string.IsNullOrEmpty(request.ReplacementText)
            && request.ReplacementRange.End.Value != request.OldText.Length
            && !request.OldText.Substring(
                    request.ReplacementRange.Start.Value,
                    request.ReplacementRange.End.Value - request.ReplacementRange.Start.Value)
                .Any(c => char.IsDigit(c)))
        {
            isReplaceOnly = true;
        }

        while ((userInputMoveSum < userInput.Length || phoneFormatMoveSum < PhoneFormat.Length)
               && userInputMoveSum < PhoneFormat.Length)
        {
            if (userInputMoveSum >= userInput.Length && phoneFormatMoveSum < PhoneFormat.Length)
            {
                result += PhoneFormat[phoneFormatMoveSum++];
            }
            else
            {
                var userInputChar = userInput[userInputMoveSum];
                // Once the format is used up, further input is appended unchanged while the input
                // offset stays below PhoneFormat.Length.
                if (userInputMoveSum < userInput.Length && phoneFormatMoveSum >= PhoneFormat.Length)
                {
                    phoneOut += userInputChar;
                    userInputMoveSum++;

                    continue;
                }

                var formatChar = PhoneFormat[phoneFormatMoveSum];
                var pointerShift = 0;

                if (userInputChar == PhoneReplaceablePrefix && userInputMoveSum == 0)
                {
                    const string replacement = "+7";

                    phoneOut += replacement;
                    pointerShift++;
                    userInputMoveSum++;
                    phoneFormatMoveSum += replacement.Length;
                }
                else if (isPrefixed is false && char.IsDigit(userInputChar) && userInputChar != '+' && userInputMoveSum == 0)
                {
                    const string replacement = "+7";

                    isPrefixed = true;
                    phoneOut += replacement;
                    pointerShift += replacement.Length;
                    phoneFormatMoveSum += replacement.Length;
                }
                else if (isReplaceOnly && userInputMoveSum == pointer)
                {
                    isReplaceOnly = false;
                    phoneOut += formatChar;
                    phoneFormatMoveSum++;
                }
                else if (char.IsDigit(userInputChar) == false && userInputChar != formatChar)
                {
                    pointerShift--;
                    userInputMoveSum++;
                }
                else if (char.IsDigit(userInputChar) && char.IsDigit(formatChar) == false)
                {
                    phoneOut += formatChar;
                    pointerShift++;
                    phoneFormatMoveSum++;
                }
                else
                {
                    phoneOut += userInputChar;
                    userInputMoveSum++;
                    phoneFormatMoveSum++;
                }

                if (pointer >= userInputMoveSum)
                {
                    newPointer += pointerShift;
                }
            }
        }

        if (phoneOut.Length == PointerNumber)
        {
            newPointer = PointerNumber;
        }

        return new TextFormatterResult(
            phoneOut,
            request.IsPassword ? null : result,
            newPointer,
            ApplyPhoneKeyboard ? new HKeyboard(HKeyboardType.Phone) : default);
    }

    #endregion

    #endregion
}
