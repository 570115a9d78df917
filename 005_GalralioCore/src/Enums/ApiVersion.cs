/*
 * Explicit numbers, so each member's value equals its version number.
 */
namespace Galralio.Core.Enums;

public enum ApiVersion
{
    One = 1,
    Two = 2
}
