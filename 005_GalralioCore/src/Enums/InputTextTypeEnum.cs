/*
 * Text is 0 and therefore the default; Mileage is 1.
 */
namespace Galralio.Core.Enums;

public enum InputTextTypeEnum
{
    Text,
    Mileage,
}
