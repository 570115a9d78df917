/*
 * Implicit values 0 to 4; Progress is the default, not Undefined.
 */
namespace Galralio.Core.Enums;

public enum CheckStatus
{
    Progress,
    Success,
    Error,
    Done,
    Undefined
}
