/*
 * Trial is 1 and Adp is 2; zero has no name.
 */
namespace Galralio.Core.Enums;

public enum WheelFortuneType
{
    Trial = 1,
    Adp = 2
}
