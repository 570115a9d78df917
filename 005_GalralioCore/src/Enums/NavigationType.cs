namespace Galralio.Core.Enums;

/// <summary>
/// How a page is opened. AsRoot is zero and thus the default.
/// </summary>
public enum NavigationType
{
    /// <summary>
    /// Открытие страницы как корневая.
    /// </summary>
    AsRoot,

    /// <summary>
    /// Открытие страницы через метод PushAsync.
    /// </summary>
    Push,

    /// <summary>
    /// Открытие страницы как корневой, без закрытия текущей.
    /// </summary>
    Insert
}
