namespace Galralio.Core.Enums;

/// <summary>
/// Тип аукциона.
/// </summary>
public enum AuctionType
{
    /// <summary>
    /// Аукцион на 30 дней.
    /// </summary>
    Auction30Days = 1
}
