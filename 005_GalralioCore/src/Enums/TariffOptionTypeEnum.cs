namespace Galralio.Core.Enums;

/// <summary>
/// Paid option kinds with implicit values from zero, DorviraPrePublish first. Reordering would change
/// what stored numbers mean.
/// </summary>
public enum TariffOptionTypeEnum
{
    /// <summary>
    /// Тариф на опцию размещения Dorvira.
    /// </summary>
    DorviraPrePublish,

    /// <summary>
    /// Тариф на опцию смены регионов поиска в приложении.
    /// </summary>
    AppChangeRegion,

    /// <summary>
    /// Тариф на опцию покупки пакетов проверок в Автотеке.
    /// </summary>
    AutotekaPackages,

    /// <summary>
    /// С этим тарифом можно подключить расширенный поиск.
    /// </summary>
    UpsalePro
}
