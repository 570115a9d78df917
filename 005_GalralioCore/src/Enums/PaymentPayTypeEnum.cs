/*
 * Explicit values 1 to 4; zero has no name.
 */
namespace Galralio.Core.Enums;

public enum PaymentPayTypeEnum
{
    Balance = 1,
    PartBalance = 2,
    PaymentGateway = 3,
    Admin = 4
}
