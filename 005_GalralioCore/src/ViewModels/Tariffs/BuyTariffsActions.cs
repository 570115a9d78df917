/*
 * Starts a tariff purchase in one of two ways. When the settings' user info reports app-store
 * checking, it buys the product through the platform in-app purchase and then re-checks
 * authorization. Otherwise it opens the tariff purchase page with the given parameter. A positive
 * balance triggers an authorization check before either path.
 */
using System;
using System.Threading.Tasks;
using Galralio.Core.Common.Logger;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Platform.InAppPurchase;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Purchase;
using Serilog;

namespace Galralio.Core.ViewModels.Tariffs
{
    public class BuyTariffsActions
    {
        private readonly IAuthorizationService _authorizationService;
        private readonly INavigationManager _navigationManager;
        private readonly ISettingsService _settingsService;
        private readonly IPlatformInAppPurchase _inAppPurchase;
        private readonly IDialogsService _dialogsService;
        private readonly ILogger _logger;

        public BuyTariffsActions(
            ISettingsService settingsService,
            IPlatformInAppPurchase inAppPurchase,
            IDialogsService dialogsService,
            IAuthorizationService authorizationService,
            INavigationManager navigationManager)
        {
            _logger = this.Logger();
            _authorizationService = authorizationService;
            _navigationManager = navigationManager;
            _settingsService = settingsService;
            _inAppPurchase = inAppPurchase;
            _dialogsService = dialogsService;
        }

        public async Task BuyAsync(PurchaseTariffNavigationParameter param)
        {
            // The null-conditional makes this comparison false when UserInfo is null, so no
            // authorization check runs then; a balance of 0 also skips it.
            var debit = _settingsService.UserInfo?.Balance > 0;
            if (debit)
            {
                await _authorizationService.CheckAuthAsync();
                
            }

            if (_settingsService.UserInfo.IsAppStoreChecking())
                await BuyUseInAppPurchaseAsync(param.InAppPurchaseProductId);
            else
                await _navigationManager.NavigateAsync<PurchaseTariffPageVM, PurchaseTariffNavigationParameter>(param);
        }

        private async Task BuyUseInAppPurchaseAsync(string productId)
        {
            // A blank product id ends the purchase silently, with no alert.
            if (string.IsNullOrWhiteSpace(productId))
                return;

            try
            {
                await _inAppPurchase.PurchaseAsync(productId);
                // This runs only after PurchaseAsync completes without throwing, so authorization
                // is refreshed only after a successful purchase.
                await _authorizationService.CheckAuthAsync();
            }
            catch (InAppPurchaseException ex)
            {
                // Only InAppPurchaseException is caught, so other exceptions propagate without an
                // alert. Other errors show an alert and are rethrown to BuyAsync's caller. User
                // cancellation is only logged and swallowed.
                if (ex.PurchaseError != InAppPurchaseError.UserCancelled)
                {
                    await _dialogsService.AlertAsync("Не удалось совершить платеж. Попробуйте еще раз");
                    throw;
                }
                else
                {
                    _logger.InformationEx(ex.Message);
                }
            }
        }
    }
}
