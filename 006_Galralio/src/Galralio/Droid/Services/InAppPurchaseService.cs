using System;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Platform.InAppPurchase;
using Galralio.Core.Managers.Mobile;
using Xamarin.Forms.Internals;

namespace Galralio.Droid.Services;

[Preserve(AllMembers = true)]
public class InAppPurchaseService : BasePlatformInAppPurchase
{
    public InAppPurchaseService(
        IAuthorizationService authorizationService, 
        IMobileManager mobileManager
    ) : base(authorizationService, mobileManager)
    {
    }

    /// <summary>
    /// Always false on this platform, so the app never offers in-app payments here.
    /// </summary>
    public override bool CanMakePayments => false;

    /// <summary>
    /// No store products are offered here, so none are found.
    /// </summary>
    public override Task<InAppPurchaseProduct[]> GetProductsInfoAsync(params string[] productIds)
        => Task.FromResult(Array.Empty<InAppPurchaseProduct>());

    /// <summary>
    /// A purchase can't be made here; it ends as failed, unpaid.
    /// </summary>
    public override Task<InAppPurchaseTransaction> PurchaseAsync(string productId)
        => Task.FromResult(new InAppPurchaseTransaction(null, productId, InAppPurchaseState.Failed, null, null, null));

    /// <summary>
    /// Nothing was bought through a store here, so there is nothing to sync.
    /// </summary>
    public override Task<bool> SyncPurchase()
        => Task.FromResult(false);
}
