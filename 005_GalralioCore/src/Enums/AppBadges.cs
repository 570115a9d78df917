namespace Galralio.Core.Enums;

/// <summary>
/// Перечисление "Метки приложения".
/// </summary>
public enum AppBadges
{
    /// <summary>
    /// Zero value, meaning no badge is set.
    /// </summary>
    Empty,

    /// <summary>
    /// Связка и добавление первого авто в гараж.
    /// </summary>
    ServicesMyAutoFirstCarAdded = 1,
}
