namespace Galralio.Core.Enums;

/// <summary>
/// Перечисление элементов меню таб-меню.
/// </summary>
public enum TabMenuItemEnum
{
    /// <summary>
    /// Главная.
    /// </summary>
    Main,

    /// <summary>
    /// Поиск.
    /// </summary>
    Search,

    /// <summary>
    /// Сервисы.
    /// </summary>
    Services,

    /// <summary>
    /// Избранное.
    /// </summary>
    Favorite,

    /// <summary>
    /// Рынок.
    /// </summary>
    Market,
}
