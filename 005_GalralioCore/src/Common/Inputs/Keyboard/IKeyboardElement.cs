namespace Galralio.Core.Common.Inputs.Keyboard;

/// <summary>
/// Read-only keyboard settings a view exposes for the native keyboard. Each Default defers to the
/// platform and the user's locale.
/// </summary>
public interface IKeyboardElement
{
    /// <summary>
    /// Получите тип клавиатуры для этого входа.
    /// </summary>
    HKeyboardType Keyboard { get; }

    /// <summary>
    /// Получите тип капитализации для отображаемого текста.
    /// </summary>
    HKeyboardCapitalizationType KeyboardCapitalization { get; }

    /// <summary>
    /// Получите тип проверки правописания для отображаемого текста.
    /// </summary>
    HKeyboardSpellcheckType KeyboardSpellcheck { get; }

    /// <summary>
    /// Получите тип подсказки, чтобы отобразить для текста.
    /// </summary>
    HKeyboardSuggestionType KeyboardSuggestion { get; }
}
