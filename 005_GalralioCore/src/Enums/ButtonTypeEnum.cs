/*
 * None is 1, not 0, so default(ButtonTypeEnum) matches no member.
 */
namespace Galralio.Core.Enums;

public enum ButtonTypeEnum
{
    None = 1,
    ExtendTariff = 2,
    BuyTariff = 3,
}
