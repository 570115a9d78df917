/*
 * Explicit values 0, 1, 2 and 4; 3 is unassigned, and Unknown is the default.
 */
namespace Galralio.Core.Enums;

public enum SellerTypeEnum
{
    Unknown = 0,
    Person = 1,
    Dealer = 2,
    Profseller = 4,
}
