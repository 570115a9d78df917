namespace Galralio.Core.Enums;

/// <summary>
/// Перечисление тип группы тарифов.
/// </summary>
public enum TariffGroupTypeEnum
{
    /// <summary>
    /// StartOld is zero and is distinct from the newer Start, which is 5. Free is 3 and no member
    /// has 4. Keep each explicit number as it is.
    /// </summary>
    StartOld = 0,

    #region Группы тарифов

    #region Группы тарифов до 09.2023

    // ReSharper disable once InconsistentNaming
    Comfort = 1,

    // ReSharper disable once InconsistentNaming
    Business = 2,

    // ReSharper disable once InconsistentNaming
    Free = 3,
    #endregion

    /// <summary>
    /// Тариф "Старт" с 09.2023 года.
    /// </summary>
    Start = 5,

    /// <summary>
    /// Тариф "Pro" с 09.2023 года.
    /// </summary>
    Pro = 6,
    #endregion
}
