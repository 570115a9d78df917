namespace Galralio.Core.Common.Inputs.Keyboard;

/// <summary>
/// Platform-neutral keyboard kinds. Values are implicit from zero, and ASCIICapable and
/// AsciiCapable are two distinct members. Merging, removing or reordering any member shifts the
/// numeric value of every member after it.
/// </summary>
public enum HKeyboardType
{
    /// <summary>
    /// Отображается значение по умолчанию для целевой платформы и языка пользователя.
    /// </summary>
    Default,

    /// <summary>
    /// Отображается буквенно-цифровая клавиатура. Этот параметр по умолчанию отображает все буквы.
    /// </summary>
    Text,

    /// <summary>
    /// Для ввода только целочисленных значений отображается цифровая клавиатура.
    /// </summary>
    IntegerNumeric,

    /// <summary>
    /// Числовая клавиатура для ввода десятичных значений отображается.
    /// </summary>
    DecimalNumeric,

    /// <summary>
    /// Отображается цифровая клавиатура с знаками пунктуации.
    /// </summary>
    NumbersAndPunctuation,

    /// <summary>
    /// Отображается клавиатура для ввода адреса электронной почты.
    /// </summary>
    EmailAddress,

    /// <summary>
    /// Отображается клавиатура для ввода URL-адресов.
    /// </summary>
    Url,

    /// <summary>
    /// Отображается клавиатура для ввода телефонных номеров.
    /// </summary>
    Phone,

    /// <summary>
    /// Отображается клавиатура для ввода имени или телефонного номера.
    /// </summary>
    NamePhone,

    /// <summary>
    /// Отображается клавиатура с символами ASCII.
    /// </summary>
    ASCIICapable,

    /// <summary>
    /// Отображается клавиатура с символами ASCII.
    /// </summary>
    AsciiCapable,

    /// <summary>
    /// Отображается числовая клавиатура с символами ASCII.
    /// </summary>
    AsciiCapableNumeric,

    /// <summary>
    /// Клавиатура для ввода слов поиска отображается.
    /// </summary>
    WebSearch,

    /// <summary>
    /// These members have no description and take implicit values after WebSearch.
    /// </summary>
    DateTime,
    Date,
    Time,

    /// <summary>
    /// Last member, so appending after it keeps existing numeric values stable.
    /// </summary>
    Twitter,
}
