/*
 * Gives bank-card purchase pages a shared success routine. It completes an optional awaiting task
 * with the purchase result and removes the discount and postponed-publication pages between this
 * page and the root. It then fetches the payment description, reads the current user's lite offer
 * popup flag, optionally closes this page, and shows the success overlay.
 */
using System;
using System.Threading.Tasks;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Payment;
using Galralio.Core.Models;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Authorization;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Tariffs;

namespace Galralio.Core.ViewModels.Purchase
{
    public abstract class BasePurchaseBankCardPageVM<TParameter> : BasePageViewModel<TParameter>
        where TParameter : class, INavigationParameter
    {

        protected BasePurchaseBankCardPageVM()
        {
        }

        protected async Task AlertSuccess(PurchaseResult result, IPaymentManager paymentManager, TaskCompletionSource<PurchaseResult> tcs = null, bool needClose = true)
        {
            // TrySetResult is used so that a source that was already completed does not throw. The
            // caller waiting on it resumes before any navigation happens.
            tcs?.TrySetResult(result);

            await NavigationManager.RemoveBetweenCurrentAndRootAsync(this, model =>
                model is IPurchaseWithDiscountsBasePageVM ||
                model is PostponedPublicationTariffPageViewModel ||
                model is PostponedPublicationChoosePageViewModel ||
                model is PostponedPublicationPageViewModel);

            string msg = string.Empty;
            // The payment description is fetched only when the result carries an id. Otherwise the
            // overlay message stays empty.
            if (result?.Id is { } id)
            {
                var payment = await paymentManager.GetPaymentByIdAsync(result.Id);
                msg = payment?.Description;
            }

            var liteOffer = (await BaseCompositionRoot.Container
                .Resolve<IAuthorizationService>()
                .CheckAuthAndGetUserAsync()).Item2
                ?.LiteEcoOffer;
            // If there is no user, no offer or no flag, this falls back to false, so the extra
            // popup is not requested.
            bool needDorviraIdPopup = liteOffer?.NeedDorviraIdPopup ?? false;

            if (needClose)
            {
                await CloseAsync();
            }

            await NavigationManager.ShowSuccessStatusOverlayAsync(new SuccessStatusOverlayNavParam(true, "Всё оплачено", msg, needDorviraIdPopup));
        }
    }
}
