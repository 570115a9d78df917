/*
 * Implicit values 0 to 2; the region does not affect numbering.
 */
namespace Galralio.Core.Enums;

public enum RetryPolicyTypes
{
    DefaultRetry,
    #region Types

    NoRetry,

    RetryOnSocketExceptions,

    #endregion
}
