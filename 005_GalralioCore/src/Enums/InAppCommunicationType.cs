/*
 * Explicit values 1 to 7; zero matches no communication type.
 */
namespace Galralio.Core.Enums;

public enum InAppCommunicationType
{
    Story = 1,
    Popup = 2,
    StoreReview = 3,
    LantaRo = 4,
    InAppCommunication = 5,
    BannerOnListing = 6,
    Review = 7,
}
