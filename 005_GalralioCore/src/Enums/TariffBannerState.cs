namespace Galralio.Core.Enums;

/// <summary>
/// Состояние баннера тарифа.
/// </summary>
public enum TariffBannerState
{
    /// <summary>
    /// Показать баннер с предложением подключить тариф.
    /// </summary>
    ShowBuyBanner = 1,

    /// <summary>
    /// Не показывать баннер тарифа.
    /// </summary>
    DoNotShowBanner,

    /// <summary>
    /// Показать баннер с предложением продлить тариф.
    /// </summary>
    ShowProlongBanner
}
