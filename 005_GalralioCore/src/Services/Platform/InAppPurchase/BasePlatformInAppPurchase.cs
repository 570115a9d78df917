/*
 * Base for platform purchase code that passes completed transactions, along with the user's phone,
 * to the mobile manager. On iOS only, the constructor keeps the latest non-blank phone from user
 * info and starts a purchase sync after authorisation. On other platforms these subscriptions are
 * not made and userPhone stays null.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ReactiveUI;
using Serilog;
using Galralio.Core.Common;
using Galralio.Core.Common.Logger;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Services.Authorization;

namespace Galralio.Core.Services.Platform.InAppPurchase
{
    public abstract class BasePlatformInAppPurchase : IPlatformInAppPurchase
    {
        protected readonly IMobileManager mobileManager;
        
        /// <summary>
        /// Written from a task-pool subscription and read in OnTransactionCompleted; volatile makes
        /// the latest write visible across threads.
        /// </summary>
        protected volatile string userPhone;
        
        public abstract bool CanMakePayments { get; }
        
        protected BasePlatformInAppPurchase(IAuthorizationService authorizationService, IMobileManager mobileManager)
        {
            this.mobileManager = mobileManager;

            switch (HProvider.Shared.DevicePlatform)
            {
                case var platform when platform == HDevicePlatform.iOS:
                    authorizationService.UserInfoObservable
                        .SubscribeOn(RxApp.TaskpoolScheduler)
                        .Select((UserInfoModelDto a) => a?.Phone)
                        .Where(a => !string.IsNullOrWhiteSpace(a))
                        .Subscribe(phone => { userPhone = phone; });

                    // Throttle waits until the authorisation state has been stable for five
                    // seconds. Only a true value then starts a sync, whose task is not awaited.
                    authorizationService.AuthorisedUserObservable
                        .Throttle(TimeSpan.FromSeconds(5))
                        .Where(a => a)
                        .Subscribe(_ => { SyncPurchase().FireAndForget(); });
                    break;
            }
        }
        
        public abstract Task<InAppPurchaseProduct[]> GetProductsInfoAsync(params string[] productIds);

        public abstract Task<InAppPurchaseTransaction> PurchaseAsync(string productId);

        public abstract Task<bool> SyncPurchase();
        
        protected async Task<bool> OnTransactionCompleted(InAppPurchaseTransaction transaction)
        {
            var transactionState = transaction.State;
            // Only Purchased or Restored transactions reach the mobile manager; for any other
            // state && short-circuits and false is returned without a call.
            return ((transactionState == InAppPurchaseState.Purchased)
                    || (transactionState == InAppPurchaseState.Restored))
                   && await mobileManager.ProvideInAppPurchase(transaction, userPhone);
        }
    }
}
