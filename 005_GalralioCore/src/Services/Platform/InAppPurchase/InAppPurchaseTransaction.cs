/*
 * Immutable record of one store transaction, holding its ids, state, two receipt strings and an
 * untyped data object. BasePlatformInAppPurchase uses State to decide whether the transaction is
 * sent on.
 */
namespace Galralio.Core.Services.Platform.InAppPurchase
{
    public class InAppPurchaseTransaction
    {
        public InAppPurchaseTransaction(string id, string productId, InAppPurchaseState state, string currentReceipt, string receipt, object data)
        {
            Id = id;
            ProductId = productId;
            State = state;
            Receipt = receipt;
            Data = data;
            CurrentReceipt = currentReceipt;
        }

        public string Id { get; }

        public string ProductId { get; }

        public InAppPurchaseState State { get; }

        public string Receipt { get; }

        public string CurrentReceipt { get; }

        public object Data { get; }
    }
}
