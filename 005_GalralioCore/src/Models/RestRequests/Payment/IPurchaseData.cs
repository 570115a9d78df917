namespace Galralio.Core.Models.RestRequests.Payment
{
    /// <summary>
    /// What is being bought; the type itself tells the purchase (see PurchaseExtensions.GetPurchaseType).
    /// </summary>
    public interface IPurchaseData
    {
    }
}
