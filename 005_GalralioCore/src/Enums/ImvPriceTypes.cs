/*
 * Implicit values 0 to 3; None is the default, then Low, Normal, High.
 */
namespace Galralio.Core.Enums;

public enum ImvPriceTypes
{
    None,
    Low,
    Normal,
    High
}
