/*
 * Dark is 0 and therefore the default; Light is 1, Auto is 2.
 */
namespace Galralio.Core.Enums;

public enum StatusBarStyle
{
    Dark,
    Light,
    Auto
}
