namespace Galralio.Core.Enums;

/// <summary>
/// Состояние активного аукциона.
/// </summary>
public enum DorviraAuctionActiveState
{
    /// <summary>
    /// Активен.
    /// </summary>
    Paid = 1,

    /// <summary>
    /// Закончился во время заявки на аукцион.
    /// </summary>
    Expired = 2,

    /// <summary>
    /// Бесплатное размещение.
    /// </summary>
    ExpiredAfterFree = 3,
}
