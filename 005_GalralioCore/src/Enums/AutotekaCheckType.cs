/*
 * Lite is 0 and therefore the default; Full is 1.
 */
namespace Galralio.Core.Enums;

public enum AutotekaCheckType
{
    Lite = 0,
    Full = 1,
}
