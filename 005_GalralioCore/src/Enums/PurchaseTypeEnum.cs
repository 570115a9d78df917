/*
 * Byte-backed values 0 to 6; numbers differ from PaymentTypeEnum, for example Tariff 1 here versus
 * 2.
 */
namespace Galralio.Core.Enums;

public enum PurchaseTypeEnum : byte
{
    Balance = 0,
    Tariff = 1,
    AutotekaCheck = 2,
    DorviraPrePublish = 3,
    Autoteka = 4,
    Regions = 5,
    Auction = 6
}
