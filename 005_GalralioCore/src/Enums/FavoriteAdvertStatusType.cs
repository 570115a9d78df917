/*
 * Byte-backed values 0 to 5; None is 0 and therefore the default.
 */
namespace Galralio.Core.Enums;

public enum FavoriteAdvertStatusType : byte
{
    None = 0,
    DesiredPrice = 1,
    CallbackViaOrSelectDatetime = 2,
    Date = 3,
    RedemptionPrice = 4,
    CauseRejection = 5
}
