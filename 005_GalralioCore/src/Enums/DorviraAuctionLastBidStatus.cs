namespace Galralio.Core.Enums;

/// <summary>
/// Статус последней ставки.
/// </summary>
public enum DorviraAuctionLastBidStatus
{
    /// <summary>
    /// No status known (no bid data came).
    /// </summary>
    None = 0,

    /// <summary>
    /// Не подана.
    /// </summary>
    NotApplied = 1,

    /// <summary>
    /// В самом начале очереди, остался всего 1 аукцион для участия.
    /// </summary>
    InLine = 2,

    /// <summary>
    /// На рассмотрении.
    /// </summary>
    ApplicationForReview = 3,

    /// <summary>
    /// Одобрена.
    /// </summary>
    Approved = 4,

    /// <summary>
    /// Отклонена.
    /// </summary>
    Rejected = 5,
}
