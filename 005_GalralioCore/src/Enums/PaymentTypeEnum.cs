/*
 * Explicit values 1, 2, 4, 5, 6 and 7; 3 is unassigned.
 */
namespace Galralio.Core.Enums;

public enum PaymentTypeEnum
{
    Balance = 1,
    Tariff = 2,
    DorviraPrePublish = 4,
    ResellerSchool = 5,
    Auction = 6,
    Other = 7
}
