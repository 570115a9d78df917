/*
 * Immutable keyboard setup: a type plus capitalization, spellcheck and suggestion options.
 * Equality is by value over all four, so separate instances with the same settings compare equal.
 */
using System;

namespace Galralio.Core.Common.Inputs.Keyboard
{
    public class HKeyboard
    {
        /// <summary>
        /// All four settings are Default. Because equality is by value, any instance built with
        /// only default values equals this one.
        /// </summary>
        public static HKeyboard Default { get; } = new HKeyboard(HKeyboardType.Default, HKeyboardCapitalizationType.Default, HKeyboardSpellcheckType.Default, HKeyboardSuggestionType.Default);

        /// <summary>
        /// Optional arguments default to Default, so new HKeyboard(type) differs from Default only
        /// in its type.
        /// </summary>
        public HKeyboard(HKeyboardType keyboard, HKeyboardCapitalizationType keyboardCapitalization = HKeyboardCapitalizationType.Default, HKeyboardSpellcheckType keyboardSpellcheck = HKeyboardSpellcheckType.Default, HKeyboardSuggestionType keyboardSuggestion = HKeyboardSuggestionType.Default)
        {
            Keyboard = keyboard;
            KeyboardCapitalization = keyboardCapitalization;
            KeyboardSpellcheck = keyboardSpellcheck;
            KeyboardSuggestion = keyboardSuggestion;
        }
        
        public HKeyboardType Keyboard { get; }
        
        public HKeyboardCapitalizationType KeyboardCapitalization { get; }
        
        public HKeyboardSpellcheckType KeyboardSpellcheck { get; }
        
        public HKeyboardSuggestionType KeyboardSuggestion { get; }

        public override bool Equals(object obj)
        {
            return obj is HKeyboard keyboard && Keyboard == keyboard.Keyboard && KeyboardCapitalization == keyboard.KeyboardCapitalization && KeyboardSpellcheck == keyboard.KeyboardSpellcheck && KeyboardSuggestion == keyboard.KeyboardSuggestion;
        }

        /// <summary>
        /// Combines the same four fields that Equals compares, so equal instances hash alike, for
        /// example as dictionary keys.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCode.Combine(Keyboard, KeyboardCapitalization, KeyboardSpellcheck, KeyboardSuggestion);
        }
    }
}
