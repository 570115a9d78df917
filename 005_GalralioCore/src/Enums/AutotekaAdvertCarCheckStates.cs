/*
 * Only Success is explicit (1); the others follow as 2, 3 and 4.
 */
namespace Galralio.Core.Enums;

public enum AutotekaAdvertCarCheckStates
{
    Success = 1,
    Warning,
    Loading,
    Locked,
}
