/*
 * Twenty-five actions with implicit values 0 to 24, OpenAdvert first as 0 and TariffInformation
 * last as 24. Any insertion shifts every later value.
 */
namespace Galralio.Core.Enums;

public enum SearchCarResultAction
{
    OpenAdvert,
    OnMarket,
    CostStats,
    Duplicates,
    CostHistory,
    AdvertsOfPhone,
    RemoveFromHidden,
    SetFavoriteStatus,
    SetFavoriteNote,
    AddToFavorites,
    RemoveFromFavorites,
    Hide,
    Call,
    ClientCard,
    ClientMeet,
    StartEvaluation,
    PreChecksFromAutoteka,
    MarketExclude,
    MarketInclude,
    GetAutotekaCheck,
    ShareLink,
    PurchasePro,
    ProlongStart,
    ProlongPro,
    TariffInformation,
}
