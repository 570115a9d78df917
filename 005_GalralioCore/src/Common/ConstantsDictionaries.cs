/*
 * Supplies fixed lookup lists for pickers and filters: mostly Id and display Name pairs with
 * Russian names, plus a few bare constants, a list of engine volumes and a map of price steps. The
 * static members are set up once, in declaration order, and AdvertSourcesDictionary depends on
 * that order. Readonly fixes only the array references, so the elements of each array can still be
 * replaced.
 */
using System.Collections.Generic;
using System.Linq;
using Galralio.Core.Models.Dto;
using Galralio.Core.Models.Dto.Client;

namespace Galralio.Core.Common
{
  public static class ConstantsDictionaries
  {
    #region SteeringWheel

    public const int RightSteeringWheelId = 1;
    public const int LeftSteeringWheelId = 2;

    /// <summary>
    /// Uses the BaseDto(id, name) constructor and the two Id constants above, so callers can
    /// compare a selection against RightSteeringWheelId instead of the literal 1.
    /// </summary>
    public static readonly BaseDto[] SteeringWheels = {new BaseDto(RightSteeringWheelId, "Правый"), new BaseDto(LeftSteeringWheelId, "Левый")};

    #endregion

    #region ElectroEngine

    public const int ElectroEngineType = 4;

    #endregion

    #region TransportType

    public static readonly ConstantModelDto[] TransportTypes = {
      new()
      {
        // Ids start at 0 here, so a zero Id is the passenger-car choice and does not mean an unset
        // value.
        Id = 0,
        Name = "Легковой",
      },
      new()
      {
        Id = 1,
        Name = "Комтранс",
      },
    };

    #endregion

    #region CarClassification

    public const string UsedCarState = "used";

    #endregion

    #region FixPrice

    /// <summary>
    /// Each Id is the upper bound of its repair-cost range, not an index. 300000 means up to 300
    /// 000 and 700000 covers 300 000 to 700 000. 2000001 is one above the last bound and stands for
    /// more than 2 000 000, while 0 means no repair work was done.
    /// </summary>
    public static readonly BaseDto[] FixPrices = {
      new() {Id = 0, Name = "Ремонтных работ не было"},
      new() {Id = 300000, Name = "Не более 300 000"},
      new() {Id = 700000, Name = "300 000 - 700 000"},
      new() {Id = 2000000, Name = "700 000 - 2 000 000"},
      new() {Id = 2000001, Name = "Более 2 000 000"},
    };

    #endregion

    #region PtsTypes

    public static readonly BaseDto[] PtsTypes = {
      new() {Id = 1, Name = "Бумажный"},
      new() {Id = 2, Name = "Электронный"},
    };

    #endregion

    #region ElectronicPtsStatus

    public static readonly BaseDto[] ElectronicPtsStatus = {
      new() {Id = 1, Name = "Действующий"},
      new() {Id = 2, Name = "Незавершенный"},
      new() {Id = 3, Name = "Аннулированный"},
      new() {Id = 4, Name = "Погашенный"},
      new() {Id = 5, Name = "Утилизированный"},
    };

    #endregion

    #region MarkId

    public static readonly ConstantModelDto[] TopBrands = {
      new() {Id = 20, Name = "Ford"},
      new() {Id = 65, Name = "LADA (ВАЗ)"},
      new() {Id = 63, Name = "Toyota"},
      new() {Id = 35, Name = "KIA"},
      new() {Id = 7, Name = "BMW"},
      new() {Id = 29, Name = "Hyundai"},
      new() {Id = 66, Name = "Volkswagen"},
      new() {Id = 46, Name = "Mercedes-Benz"},
      new() {Id = 50, Name = "Nissan"},
      new() {Id = 45, Name = "Mazda"},
    };

    #endregion

    #region CarPhotoSource

    public static readonly BaseDto[] CarPhotoSource = {
      new() {Id = 1, Name = "Из ссылки на объявление"},
      new() {Id = 2, Name = "Из телефона"},
    };

    #endregion

    #region EngineVolume

    /// <summary>
    /// Twenty-six decimal values in ascending order from 0.5 to 6.0. The m suffix keeps them exact,
    /// so an equality check against a decimal volume such as 1.6m has no binary rounding.
    /// </summary>
    public static readonly decimal[] PopularEngineVolumes = new[]
    {
      0.5m,
      0.6m,
      0.7m,
      0.8m,
      0.9m,
      1.0m,
      1.2m,
      1.4m,
      1.5m,
      1.6m,
      1.7m,
      1.8m,
      2.0m,
      2.2m,
      2.4m,
      2.5m,
      2.6m,
      2.7m,
      2.8m,
      3.0m,
      3.2m,
      3.5m,
      3.6m,
      4.0m,
      5.0m,
      6.0m,
    };

    #endregion

    #region TopAdvertsTypes

    /// <summary>
    /// Value carries each choice's string code; for example, Id 3 pairs with actual_month. Callers
    /// that need the code must read Value, not Id.
    /// </summary>
    public static readonly ConstantModelDto[] NewAdvertTypeDictionary = {
      new() {Id = 1, Name = "Только актуальные", Value = "actual"},
      new() {Id = 2, Name = "Только снятые с публикации", Value = "month"},
      new() {Id = 3, Name = "Актуальные и снятые с публикации", Value = "actual_month"},
    };

    /// <summary>
    /// Here the Id equals the number of months covered, which is why it jumps from 3 to 6 for the
    /// half-year entry.
    /// </summary>
    public static readonly ConstantModelDto[] NewAdvertTypeMonthDictionary = {
      new() {Id = 1, Name = "За месяц"},
      new() {Id = 2, Name = "За 2 месяца"},
      new() {Id = 3, Name = "За 3 месяца"},
      new() {Id = 6, Name = "За полгода"},
    };

    #endregion

    #region MarketTypes

    public static readonly ConstantModelDto[] MarketTypeDictionary = {
      new() {Id = 1, Name = "Похожие объявления"},
      new() {Id = 2, Name = "Статистика по регионам"},
    };

    #endregion

    #region SubscriptionsTypeDictionary

    public static readonly ConstantModelDto[] SubscriptionsTypeDictionary = {
      new() {Id = 1, Name = "Услуги"},
      new() {Id = 2, Name = "Баланс Автотеки"},
    };

    #endregion

    #region PriceDeclinedOptions

    /// <summary>
    /// Keys are step counts, and each value is the key times 10 000: 5 maps to 50000 and 15 maps to
    /// 150000. Keys 6 to 9 and 11 to 14 are absent, so reading them through the indexer throws
    /// KeyNotFoundException.
    /// </summary>
    public static readonly IDictionary<int, int> PriceDeclinedOptions = new Dictionary<int, int>
    {
      [1] = 10000,
      [2] = 20000,
      [3] = 30000,
      [4] = 40000,
      [5] = 50000,
      [10] = 100000,
      [15] = 150000,
      [20] = 200000,
    };

    #endregion

    #region EvaluatePriceTypes

    public static readonly ConstantModelDto[] EvaluatePriceTypes = {
      new() {Id = 1, Name = "Авито Оценка"},
    };

    #endregion

    #region MarketAdvertSourcesDictionary

    public static ConstantModelDto[] MarketAdvertSourcesDictionary { get; } = new[]
    {
      new ConstantModelDto {Id = 2, Name = "dorvira.ru"},
      new ConstantModelDto() {Id = 3, Name = "auto.ru"},
      new ConstantModelDto() {Id = 6, Name = "drom.ru"},
      new ConstantModelDto() {Id = 12, Name = "youla.ru"},
    };

    #endregion

    #region AdvertSourcesDictionary

    /// <summary>
    /// Concat appends ten more sources after the four market sources, and ToArray builds the
    /// fourteen-entry array once. This initializer reads MarketAdvertSourcesDictionary, so that
    /// property must stay declared above it. Otherwise Concat would receive null during static
    /// initialisation and throw.
    /// </summary>
    public static ConstantModelDto[] AdvertSourcesDictionary { get; } = MarketAdvertSourcesDictionary.Concat(new[]
    {
      new ConstantModelDto() {Id = 13, Name = "Major"},
      new ConstantModelDto() {Id = 14, Name = "Авилон"},
      new ConstantModelDto() {Id = 15, Name = "Автомир"},
      new ConstantModelDto() {Id = 16, Name = "Панавто-Мерседес"},
      new ConstantModelDto() {Id = 17, Name = "ТрансТехСервис"},
      new ConstantModelDto() {Id = 18, Name = "КлючАвто"},
      new ConstantModelDto() {Id = 19, Name = "Fresh-Авто"},
      new ConstantModelDto() {Id = 20, Name = "Панавто"},
      new ConstantModelDto() {Id = 22, Name = "Аукционы"},
      new ConstantModelDto() {Id = 23, Name = "Сайт клиента"},
    }).ToArray();

    #endregion
  }
}
