namespace Galralio.Core.Enums;

/// <summary>
/// Вид объявлений в поиске.
/// </summary>
public enum SearchViewFeed : byte
{
    /// <summary>
    /// Компактный вариант список объявлений.
    /// </summary>
    Small = 1,

    /// <summary>
    /// Большой вариант списка объявлений.
    /// </summary>
    Big,
}
