namespace Galralio.Core.Enums;

/// <summary>
/// Категории прав.
/// </summary>
public enum CarCategoriesEnum
{
    /// <summary>
    /// Категория A.
    /// </summary>
    A = 1,

    /// <summary>
    /// Категория B.
    /// </summary>
    B = 2,

    /// <summary>
    /// Категория C.
    /// </summary>
    C = 4,

    /// <summary>
    /// Категория D.
    /// </summary>
    D = 8,
}
