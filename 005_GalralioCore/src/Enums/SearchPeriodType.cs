using Galralio.Core.Common.Attributes;

namespace Galralio.Core.Enums;

/// <summary>
/// Смещение составного поиска объявлений или временной период в поиске объявлений.
/// </summary>
public enum SearchPeriodType
{
    /// <summary>
    /// За полгода.
    /// </summary>
    [Localization("За полгода")]
    HalfYear,

    /// <summary>
    /// За сегодня.
    /// </summary>
    [Localization("За сегодня")]
    Today,

    /// <summary>
    /// За 3 дня.
    /// </summary>
    [Localization("За 3 дня")]
    ThreeDays,

    /// <summary>
    /// За неделю.
    /// </summary>
    [Localization("За неделю")]
    Week,

    /// <summary>
    /// За месяц.
    /// </summary>
    [Localization("За месяц")]
    Month,

    /// <summary>
    /// За 3 месяца.
    /// </summary>
    [Localization("За 3 месяца")]
    ThreeMonths
}
