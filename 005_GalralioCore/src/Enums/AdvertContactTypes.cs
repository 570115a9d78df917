/*
 * Byte-backed contact kinds; None is 0, so the default value is None.
 */
namespace Galralio.Core.Enums;

public enum AdvertContactTypes : byte
{
    None = 0,
    Phone = 1,
    DorviraChat = 2,
}
