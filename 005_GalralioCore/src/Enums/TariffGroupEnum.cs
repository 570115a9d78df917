/*
 * Flag bits 1, 2 and 4, so combinations work; Start|Business gives 5.
 */
namespace Galralio.Core.Enums;

[Flags]
public enum TariffGroupEnum
{
    Start = 1,
    Comfort = 2,
    Business = 4,
}
