/*
 * Byte-backed action sources 1 to 4; zero has no name.
 */
namespace Galralio.Core.Enums;

public enum AdvertUserActionSourceEnum : byte
{
    Search = 0x1,
    Favorite = 0x2,
    Market = 0x3,
    Double = 0x4,
}
