using Galralio.Core.Common.Attributes;

namespace Galralio.Core.Enums;

/// <summary>
/// Перечисление тип сортировки объявлений.
/// </summary>
public enum SearchSortType
{
    /// <summary>
    /// По времени - новее.
    /// </summary>
    [Localization("Времени: новее (автоматическая подгрузка объявлений)")]
    TimeNew = 0,

    /// <summary>
    /// По времени - старее.
    /// </summary>
    [Localization("Времени: старее")]
    TimeOld = 9,

    /// <summary>
    /// По убыванию цены.
    /// </summary>
    [Localization("Убыванию цены")]
    PriceDesc = 2,

    /// <summary>
    /// По возрастанию цены.
    /// </summary>
    [Localization("Возрастанию цены")]
    PriceAsc = 1,

    /// <summary>
    /// По пробегу - меньше.
    /// </summary>
    [Localization("Пробегу: меньше")]
    MileageMin = 5,

    /// <summary>
    /// По пробегу - больше.
    /// </summary>
    [Localization("Пробегу: больше")]
    MileageMax = 10,

    /// <summary>
    /// По году выпуска - новее.
    /// </summary>
    [Localization("Год выпуска: новее")]
    YearNewer = 3,

    /// <summary>
    /// По году выпуска - старее.
    /// </summary>
    [Localization("Год выпуска: старее")]
    YearOlder = 4,

    /// <summary>
    /// По отклонению - ниже рынка.
    /// </summary>
    [Localization("Отклонению: ниже рынка")]
    PriceDiffBelowMarket = 8,

    /// <summary>
    /// По отклонению - ниже прогнозной цены.
    /// </summary>
    [Localization("Отклонению: ниже прогнозной цены")]
    PriceDiffBelowMarketImv = 80,

    /// <summary>
    /// По отклонению - выше рынка.
    /// </summary>
    [Localization("Отклонению: выше рынка    ")]
    PriceDiffAboveMarket = 11,

    /// <summary>
    /// По отклонению - выше прогнозной цены.
    /// </summary>
    [Localization("Отклонению: выше прогнозной цены")]
    PriceDiffAboveMarketImv = 110,
}
