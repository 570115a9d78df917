/*
 * Android is 1 and Ios is 2; zero has no name.
 */
namespace Galralio.Core.Enums;

public enum MobileOs
{
    Android = 1,
    Ios = 2
}
