/*
 * Explicit values 1 to 3; zero has no name.
 */
namespace Galralio.Core.Enums;

public enum ColorTypeEnum
{
    Green = 1,
    Yellow = 2,
    Red = 3
}
