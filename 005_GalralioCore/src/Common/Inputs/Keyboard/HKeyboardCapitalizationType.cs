namespace Galralio.Core.Common.Inputs.Keyboard;

/// <summary>
/// Auto-capitalization mode. Values are implicit 0 to 3, so reordering changes what a stored number
/// means.
/// </summary>
public enum HKeyboardCapitalizationType
{
    /// <summary>
    /// Значение по умолчанию для целевой платформы и языка пользователя.
    /// </summary>
    Default,

    /// <summary>
    /// Все буквы пишутся в верхнем регистре.
    /// </summary>
    Character,

    /// <summary>
    /// Первая буква каждого ввода слова автоматически пишется в верхнем регистре.
    /// </summary>
    Word,

    /// <summary>
    /// Первая буква каждого введенного предложения автоматически пишется в верхнем регистре.
    /// </summary>
    Sentence,
}
