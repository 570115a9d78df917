/*
 * Position of an item in a fast filter row: First 0, Regular 1, Last 2.
 */
namespace Galralio.Core.Enums;

public enum FastFilterItemTypeEnum
{
    First,
    Regular,
    Last
}
