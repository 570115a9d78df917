/*
 * Builds a new HKeyboard from an element's four keyboard settings, so elements can be compared by
 * value.
 */
namespace Galralio.Core.Common.Inputs.Keyboard
{
    public static class HKeyboardExtension
    {
        public static HKeyboard GetHKeyboard(this IKeyboardElement element)
        {
            return new HKeyboard(element.Keyboard, element.KeyboardCapitalization, element.KeyboardSpellcheck, element.KeyboardSuggestion);
        }
    }
}
