/*
 * Explicit values 0 to 2; Login is the default.
 */
namespace Galralio.Core.Enums;

public enum UserAuthorizationActionType
{
    Login = 0,
    Register = 1,
    Restore = 2
}
