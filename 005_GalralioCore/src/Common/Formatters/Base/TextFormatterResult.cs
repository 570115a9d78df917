using Galralio.Core.Common.Inputs.Keyboard;

namespace Galralio.Core.Common.Formatters.Base;

/// <summary>
/// What a formatter makes of an edit: the text to show, the hint shown after it, where the cursor
/// goes and the keyboard to use.
/// </summary>
public class TextFormatterResult
{
    public TextFormatterResult(string text, string remainingText, int? pointerPosition = null, HKeyboard keyboard = null)
    {
        Text = text ?? string.Empty;
        RemainingText = remainingText;
        PointerPosition = pointerPosition;
        Keyboard = keyboard;
    }

    public string Text { get; }

    public string RemainingText { get; }

    public int? PointerPosition { get; }

    public HKeyboard Keyboard { get; }
}
