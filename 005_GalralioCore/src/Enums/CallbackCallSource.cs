/*
 * Explicit values 1 to 4 for the tariff pages a callback came from.
 */
namespace Galralio.Core.Enums;

public enum CallbackCallSource
{
    StartTariffPage = 1,
    ComfortTariffPage = 2,
    BusinessTariffPage = 3,
    CommonTariffPage = 4
}
