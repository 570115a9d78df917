/*
 * Translates the cross-platform keyboard description into Android InputTypes bit flags for an
 * input field. The keyboard kind picks the input class and its variation. The capitalization,
 * spell-check and suggestion settings then OR extra text flags onto that base.
 */
using Android.Text;
using Galralio.Core.Common.Inputs.Keyboard;

namespace Galralio.Droid.Extensions.Inputs;

public static class HKeyboardExtension
{
    /// <summary>
    /// Converts a <see cref="HKeyboard"/> configuration to corresponding <see cref="Android.Text.InputTypes"/>.
    /// </summary>
    /// <param name="keyboard">The keyboard configuration to convert.</param>
    /// <returns>The corresponding Android input types.</returns>
    public static InputTypes ToInputType(this HKeyboard keyboard)
    {
        // IntegerNumeric and AsciiCapableNumeric both map to signed numbers. Any unlisted keyboard
        // falls back to plain text.
        var type = keyboard.Keyboard switch
        {
            HKeyboardType.IntegerNumeric => InputTypes.ClassNumber | InputTypes.NumberFlagSigned,
            HKeyboardType.DecimalNumeric => InputTypes.ClassNumber | InputTypes.NumberFlagDecimal,
            HKeyboardType.ASCIICapable or HKeyboardType.AsciiCapable => InputTypes.ClassText | InputTypes.TextVariationVisiblePassword,
            HKeyboardType.EmailAddress => InputTypes.ClassText | InputTypes.TextVariationEmailAddress,
            HKeyboardType.Url => InputTypes.ClassText | InputTypes.TextVariationUri,
            HKeyboardType.Phone => InputTypes.ClassPhone,
            HKeyboardType.AsciiCapableNumeric => InputTypes.ClassNumber | InputTypes.NumberFlagSigned,
            HKeyboardType.Twitter => InputTypes.ClassText | InputTypes.TextVariationWebEditText,
            HKeyboardType.DateTime => InputTypes.ClassDatetime,
            HKeyboardType.Date => InputTypes.ClassDatetime | InputTypes.DatetimeVariationDate,
            HKeyboardType.Time => InputTypes.ClassDatetime | InputTypes.DatetimeVariationTime,
            _ => InputTypes.ClassText
        };
        // The capitalization setting holds a single value, so at most one of these three booleans
        // is true.
        var capitalizeSentences =
            keyboard.KeyboardCapitalization == HKeyboardCapitalizationType.Sentence;
        var capitalizeWords =
            keyboard.KeyboardCapitalization == HKeyboardCapitalizationType.Word;
        var capitalizeAllCharacters =
            keyboard.KeyboardCapitalization == HKeyboardCapitalizationType.Character;
        // Spell check and suggestions count as enabled unless they are explicitly Disabled, so any
        // other value turns them on.
        var spellCheckEnabled = keyboard.KeyboardSpellcheck != HKeyboardSpellcheckType.Disabled;
        var suggestionsEnabled = keyboard.KeyboardSuggestion != HKeyboardSuggestionType.Disabled;

        // The eight checks below cover each combination of sentence capitalization, spell check
        // and suggestions, so exactly one of them adds flags. Suggestions on gives AutoCorrect,
        // spell check on with suggestions off gives AutoComplete, and both off gives
        // NoSuggestions. Sentence capitalization only adds CapSentences to those. For example, Url
        // with Sentence capitalization, spell check Disabled and suggestions on gives ClassText |
        // TextVariationUri | TextFlagCapSentences | TextFlagAutoCorrect.
        if (!capitalizeSentences && !spellCheckEnabled && !suggestionsEnabled)
            type |= InputTypes.TextFlagNoSuggestions;

        if (!capitalizeSentences && !spellCheckEnabled && suggestionsEnabled)
            type |= InputTypes.TextFlagAutoCorrect;

        if (!capitalizeSentences && spellCheckEnabled && !suggestionsEnabled)
            type |= InputTypes.TextFlagAutoComplete;

        if (!capitalizeSentences && spellCheckEnabled && suggestionsEnabled)
            type |= InputTypes.TextFlagAutoCorrect;

        if (capitalizeSentences && !spellCheckEnabled && !suggestionsEnabled)
            type |= InputTypes.TextFlagCapSentences | InputTypes.TextFlagNoSuggestions;

        if (capitalizeSentences && !spellCheckEnabled && suggestionsEnabled)
            type |= InputTypes.TextFlagCapSentences | InputTypes.TextFlagAutoCorrect;

        if (capitalizeSentences && spellCheckEnabled && !suggestionsEnabled)
            type |= InputTypes.TextFlagCapSentences | InputTypes.TextFlagAutoComplete;

        if (capitalizeSentences && spellCheckEnabled && suggestionsEnabled)
            type |= InputTypes.TextFlagCapSentences | InputTypes.TextFlagAutoCorrect;

        // In the Word and Character cases capitalizeSentences is false, so the block above has
        // added only the suggestion flag before this capitalization flag.
        if (capitalizeWords)
            type |= InputTypes.TextFlagCapWords;

        if (capitalizeAllCharacters)
            type |= InputTypes.TextFlagCapCharacters;

        // The text flags are ORed onto whichever class was chosen, so numeric, phone and date
        // types carry them as well.
        return type;
    }
}
