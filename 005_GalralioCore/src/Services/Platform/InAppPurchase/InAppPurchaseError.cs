/*
 * Purchase failure reasons. None is the first member, so default(InAppPurchaseError) is None.
 */
namespace Galralio.Core.Services.Platform.InAppPurchase
{
    public enum InAppPurchaseError
    {
        None,
        BillingUnavailable,
        ItemUnavailable,
        GeneralError,
        UserCancelled,
        PaymentNotAllowed,
        PaymentNotSupported,
        PaymentInvalid,
        InvalidProduct,
        ProductRequestFailed,
        AppleTermsConditionsChanged
    }
}
