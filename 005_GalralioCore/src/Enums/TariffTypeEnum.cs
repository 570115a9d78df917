using Galralio.Core.Common.Attributes;

namespace Galralio.Core.Enums;

/// <summary>
/// Tariff codes with explicit numbers and a StringValue equal to each member's name. For example,
/// ProOneMonth is 41 with the string "ProOneMonth". When renaming, keep both the number and the
/// string. Values 8 to 16 are unused. The blocks run as follows: 0 to 7 are plain durations, 17 to
/// 25 are Start, Comfort and Business for a day, a month or three months, 26 to 36 are trial, week,
/// half-year and year plans, 37 to 45 are the newer Start and Pro, and 46 is Base.
/// </summary>
public enum TariffTypeEnum
{
    /// <summary>
    /// Бесплатный тариф.
    /// </summary>
    [StringValue("Free")]
    Free = 0,

    /// <summary>
    /// Тариф на один день.
    /// </summary>
    [StringValue("OneDay")]
    OneDay = 1,

    /// <summary>
    /// Тариф на один месяц.
    /// </summary>
    [StringValue("OneMonth")]
    OneMonth = 2,

    /// <summary>
    /// Тариф на три месяца.
    /// </summary>
    [StringValue("ThreeMonths")]
    ThreeMonths = 3,

    /// <summary>
    /// Месячный тариф с возможностью автопродления.
    /// </summary>
    [StringValue("OneMonthReg")]
    OneMonthReg = 4,

    /// <summary>
    /// Тариф на три месяца с возможностью автопродления.
    /// </summary>
    [StringValue("ThreeMonthsReg")]
    ThreeMonthsReg = 5,

    /// <summary>
    /// Тариф на шесть месяцев.
    /// </summary>
    [StringValue("SixMonths")]
    SixMonths = 6,

    /// <summary>
    /// Тариф на шесть месяцев с возможностью автопродления.
    /// </summary>
    [StringValue("SixMonthsReg")]
    SixMonthsReg = 7,

    /// <summary>
    /// Первый тариф по позиции "Старт" на 1 день.
    /// </summary>
    [StringValue("StartOneDay")]
    StartOneDay = 17,

    /// <summary>
    /// Первый тариф по позиции "Старт" на 1 месяц.
    /// </summary>
    [StringValue("StartOneMonth")]
    StartOneMonth = 18,

    /// <summary>
    /// Первый тариф по позиции "Старт" на 3 месяца.
    /// </summary>
    [StringValue("StartThreeMonth")]
    StartThreeMonth = 19,

    /// <summary>
    /// Первый тариф по позиции "Комфорт" на 1 день.
    /// </summary>
    [StringValue("ComfortOneDay")]
    ComfortOneDay = 20,

    /// <summary>
    /// Первый тариф по позиции "Комфорт" на 1 месяц.
    /// </summary>
    [StringValue("ComfortOneMonth")]
    ComfortOneMonth = 21,

    /// <summary>
    /// Первый тариф по позиции "Комфорг" на 3 месяца.
    /// </summary>
    [StringValue("ComfortThreeMonth")]
    ComfortThreeMonth = 22,

    /// <summary>
    /// Первый тариф по позиции "Бизнес" на 1 день.
    /// </summary>
    [StringValue("BusinessOneDay")]
    BusinessOneDay = 23,

    /// <summary>
    /// Первый тариф по позиции "Бизнес" на 1 месяц.
    /// </summary>
    [StringValue("BusinessOneMonth")]
    BusinessOneMonth = 24,

    /// <summary>
    /// Первый тариф по позиции "Бизнес" на 3 месяца.
    /// </summary>
    [StringValue("BusinessThreeMonth")]
    BusinessThreeMonth = 25,

    /// <summary>
    /// Пробный тариф.
    /// </summary>
    [StringValue("Trial")]
    Trial = 26,

    /// <summary>
    /// Тариф на одну неделю.
    /// </summary>
    [StringValue("StartWeek")]
    StartWeek = 27,

    /// <summary>
    /// Тариф на одну неделю.
    /// </summary>
    [StringValue("ComfortWeek")]
    ComfortWeek = 28,

    /// <summary>
    /// Тариф на одну неделю.
    /// </summary>
    [StringValue("BusinessWeek")]
    BusinessWeek = 29,


    /// <summary>
    /// Тариф "Cтарт" на полгода.
    /// </summary>
    [StringValue("StartHalfYear")]
    StartHalfYear = 30,

    /// <summary>
    /// Тариф "Cтарт" на год.
    /// </summary>
    [StringValue("StartYear")]
    StartYear = 31,

    /// <summary>
    /// Тариф "Комфорт" на полгода.
    /// </summary>
    [StringValue("ComfortHalfYear")]
    ComfortHalfYear = 32,

    /// <summary>
    /// Тариф "Комфорт" на год.
    /// </summary>
    [StringValue("ComfortYear")]
    ComfortYear = 33,

    /// <summary>
    /// Тариф "Бизнес" на полгода.
    /// </summary>
    [StringValue("BusinessHalfYear")]
    BusinessHalfYear = 34,

    /// <summary>
    /// Тариф "Бизнес" на год.
    /// </summary>
    [StringValue("BusinessYear")]
    BusinessYear = 35,

    /// <summary>
    /// Отложенный пробный тариф.
    /// </summary>
    [StringValue("DeferredTrial")]
    DeferredTrial = 36,

    /// <summary>
    /// Тариф "Старт". Неделя.
    /// </summary>
    [StringValue("StartNewWeek")]
    StartNewWeek = 37,

    /// <summary>
    /// Тариф "Старт". Месяц.
    /// </summary>
    [StringValue("StartNewOneMonth")]
    StartNewOneMonth = 38,

    /// <summary>
    /// Тариф "Старт". 3 Месяца.
    /// </summary>
    [StringValue("StartNewThreeMonth")]
    StartNewThreeMonth = 39,

    /// <summary>
    /// Тариф "Pro". Неделя.
    /// </summary>
    [StringValue("ProWeek")]
    ProWeek = 40,

    /// <summary>
    /// Тариф "Pro". Месяц.
    /// </summary>
    [StringValue("ProOneMonth")]
    ProOneMonth = 41,

    /// <summary>
    /// Тариф "Pro". 3 Месяца.
    /// </summary>
    [StringValue("ProThreeMonth")]
    ProThreeMonth = 42,

    /// <summary>
    /// Новый пробный тариф.
    /// </summary>
    [StringValue("TrialNew")]
    TrialNew = 43,

    /// <summary>
    /// Тариф "Старт". День.
    /// </summary>
    [StringValue("StartNewDay")]
    StartNewDay = 44,

    /// <summary>
    /// Тариф "Pro". День.
    /// </summary>
    [StringValue("ProDay")]
    ProDay = 45,

    /// <summary>
    /// Тариф "Base". Долгосрочный тариф LTV. Выдаётся вручную.
    /// </summary>
    [StringValue("Base")]
    Base = 46,

    [StringValue("PrePremod_1d")]
    PrePremod_1d = 47,
}
