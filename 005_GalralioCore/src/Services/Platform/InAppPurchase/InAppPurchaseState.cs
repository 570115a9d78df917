/*
 * Purchase states. Purchased is the first member, so it is the default value.
 */
namespace Galralio.Core.Services.Platform.InAppPurchase
{
    public enum InAppPurchaseState
    {
        Purchased,
        Purchasing,
        Failed,
        Restored,
        Deferred,
        Unknown
    }
}
