using Android.App;
using Android.OS;
using Welvelia.Core.Services.Authorization;
using Welvelia.Core.Services.Platform.InAppPurchase;
using Welvelia.Core.Managers.Mobile;
using Xamarin.Forms.Internals;

namespace Welvelia.Droid.Services;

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
}
