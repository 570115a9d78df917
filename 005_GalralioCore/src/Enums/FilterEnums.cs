namespace Galralio.Core.Enums;

/// <summary>
/// Seller kinds a search can be limited to (the Value of the visibility filter items).
/// </summary>
public enum VisibilityFilterEnum
{
    OnlyDealers = 1,
    OnlyPrivateAdverts = 2
}

/// <summary>
/// Registration restrictions filter (the Id of its items).
/// </summary>
public enum RestrictionsOnRegistrationActionsEnum
{
    Without_encumbrances = 1,
    With_encumbrances = 2
}

/// <summary>
/// Owners count filter (the Id of its items).
/// </summary>
public enum OwnersFilterEnum
{
    OneOwner = 1,
    ManyOwners = 2,
    MoreOwners = 3
}

/// <summary>
/// Origin of a car make, as the mark-type filter sends it.
/// </summary>
public enum FilterMarkType
{
    Own = 1,
    Eu = 2,
    Jp = 3,
    Us = 4,
    Kr = 5,
    Cn = 6
}

/// <summary>
/// Transport type of a search.
/// </summary>
public enum TransportType
{
    Cars = 1
}

/// <summary>
/// Condition statuses of a favourite advert that need notifications switched on.
/// </summary>
public enum FavoriteStatusEnum
{
    Unknown = 0,
    Ugly = 1,
    Normal = 2,
    Good = 3
}

/// <summary>
/// Advert price-change kinds as the price-change filter sends them.
/// </summary>
public static class AdvertViewModel
{
    public enum ChangePriceTypeEnum
    {
        WasDecrease = 1,
        NotChange = 2
    }
}
