namespace Galralio.Core.Enums;

/// <summary>
/// How an entry field behaves. PhoneNumber is zero and thus the default.
/// </summary>
public enum EntryControlType
{
    /// <summary>
    /// Ввод мобильного телефона.
    /// </summary>
    PhoneNumber,

    /// <summary>
    /// Ввод текста.
    /// </summary>
    Text,

    /// <summary>
    /// Ввод пароля.
    /// </summary>
    Password,
}
