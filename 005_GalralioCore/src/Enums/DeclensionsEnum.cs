using Galralio.Core.Common.Attributes;

namespace Galralio.Core.Enums;

/// <summary>
/// Категория склонений.
/// </summary>
public enum DeclensionsEnum
{
    /// <summary>
    /// 1 проверка, 2 проверки, 5 проверок
    /// </summary>
    [Declensions("проверка", "проверки", "проверок")]
    Checks,

    /// <summary>
    /// 1 объявление, 2 объявления, 5 объявлений
    /// </summary>
    [Declensions("объявление", "объявления", "объявлений")]
    Adverts,

    /// <summary>
    /// 1 знак, 2 знака, 5 знаков
    /// </summary>
    [Declensions("знак", "знака", "знаков")]
    Symbols,

    /// <summary>
    /// 1 день, 2 дня, 5 дней
    /// </summary>
    [Declensions("день", "дня", "дней")]
    Days,

    /// <summary>
    /// 1 фильтр, 2 фильтра, 5 фильтров
    /// </summary>
    [Declensions("фильтр", "фильтра", "фильтров")]
    Filters,

    /// <summary>
    /// 1 промокод, 2 промокода, 5 промокодов
    /// </summary>
    [Declensions("промокод", "промокода", "промокодов")]
    Promocodes,

    /// <summary>
    /// 1 поиск, 2 поиска, 5 поисков
    /// </summary>
    [Declensions("поиск", "поиска", "поисков")]
    Search,

    /// <summary>
    /// 1 сохраненный поиск, 2 сохраненных поиска, 5 сохраненных поисков
    /// </summary>
    [Declensions("сохраненный поиск", "сохраненных поиска", "сохраненных поисков")]
    SaveSearch,

    /// <summary>
    /// 1 доступен, 2 доступно, 5 доступно
    /// </summary>
    [Declensions("доступен", "доступно", "доступно")]
    Available,

    /// <summary>
    /// 1 минуты, 2 минуты, 5 минут
    /// </summary>
    [Declensions("минуты", "минуты", "минут")]
    UpToMinutes,

    /// <summary>
    /// 1 новое объявление, 2 новых объявлений, 5 новых объявлений
    /// </summary>
    [Declensions("новое объявление", "новых объявлений", "новых объявлений")]
    SearchCountNewAds,

    /// <summary>
    /// 1 поколение, 2 поколения, 5 поколений
    /// </summary>
    [Declensions("поколение", "поколения", "поколений")]
    Generation,

    /// <summary>
    /// 1 город, 2 города, 5 городов
    /// </summary>
    [Declensions("город", "города", "городов")]
    Cities,

    /// <summary>
    /// 1 отчет, 2 отчета, 5 отчетов
    /// </summary>
    [Declensions("отчет", "отчета", "отчетов")]
    Report,

    /// <summary>
    /// 1 владелец, 2 владельца, 5 владельцев
    /// </summary>
    [Declensions("владелец", "владельца", "владельцев")]
    Owner,
}
