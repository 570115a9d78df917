/*
 * Values 1 to 4 follow implicitly from Search; Auction is set explicitly to 5.
 */
namespace Galralio.Core.Enums;

public enum PushChannel
{
    Search = 1,
    Service,
    SupportChat,
    OffersAndPromotions,
    Auction = 5
}
