/*
 * Distinct powers of two from 1 to 256, so each status has its own bit.
 */
namespace Galralio.Core.Enums;

public enum AutotekaCheckStatus
{
    Red = 1,
    Orange = 2,
    Grey = 4,
    Green = 8,
    Loading = 16,
    Locked = 32,
    Info = 64,
    NoPhone = 128,
    NoVinVin = 256,
}
