using Galralio.Core.Common.Attributes;

namespace Galralio.Core.Enums;

/// <summary>
/// Each member carries a Localization key used as its display label. Values are implicit from zero.
/// </summary>
public enum FilePickerType
{
    /// <summary>
    /// Выбор фото из галереи.
    /// </summary>
    [Localization("Галерея")]
    Image,

    /// <summary>
    /// Выбор файла из файлового менеджера.
    /// </summary>
    [Localization("Файловый менеджер")]
    File,

    /// <summary>
    /// Съемка фото камерой телефона.
    /// </summary>
    [Localization("Камера")]
    Camera
}
