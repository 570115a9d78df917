/*
 * Store purchase bridge: a payment capability flag, purchase sync, product info for any number of
 * ids, and single-product purchase.
 */
using System.Threading.Tasks;

namespace Galralio.Core.Services.Platform.InAppPurchase
{
	public interface IPlatformInAppPurchase
	{
		bool CanMakePayments { get; }

		Task<bool> SyncPurchase();

        Task<InAppPurchaseProduct[]> GetProductsInfoAsync(params string[] productIds);

        Task<InAppPurchaseTransaction> PurchaseAsync(string productId);
    }
}
