namespace Galralio.Core.Enums;

public enum PushSetting
{
    /// <summary>
    /// Explicit values 1 to 10. The auction sub-settings 7 to 10 follow AuctionDorvira 6.
    /// </summary>
    Search = 1,
    Services = 2,
    SupportChat = 3,
    GalralioOffers = 4,
    PartnersOffers = 5,
    AuctionDorvira = 6,
    #region Настройки аукциона
    AuctionDorviraNewLot = 7,
    AuctionDorviraOutbid = 8,
    AuctionDorviraWin = 9,
    AuctionDorviraProlonged = 10,
    #endregion
}
