/*
 * Explicit values 0 to 2; Sms is the default.
 */
namespace Galralio.Core.Enums;

public enum UserAuthorizationType
{
    Sms = 0,
    Password = 1,
    OutCall = 2
}
