namespace Galralio.Core.Enums;

public enum AutotekaRequestedFromPage
{
    /// <summary>
    /// Zero default for when the origin page is not set.
    /// </summary>
    Undefinded = 0,

    /// <summary>
    /// Предпроверка из поиска.
    /// </summary>
    Precheck = 1,
}
