namespace Galralio.Core.Common.Inputs.Keyboard;

/// <summary>
/// Default keeps the platform and locale behaviour, and the other two members override it.
/// </summary>
public enum HKeyboardSuggestionType
{
    /// <summary>
    /// Тип устанавливается в соответствии с настройками локализации платформы и пользователя.
    /// </summary>
    Default,

    /// <summary>
    /// Предложения включены для этого текста.
    /// </summary>
    Enabled,

    /// <summary>
    /// Предложения отключены для этого текста.
    /// </summary>
    Disabled,
}
