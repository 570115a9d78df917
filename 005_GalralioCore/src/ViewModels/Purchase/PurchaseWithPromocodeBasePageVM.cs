/*
 * Adds promo-code selection and clearing to a purchase page view model built on the discount base.
 * Choosing a code opens an overlay page. That overlay receives a payment-info request wrapping the
 * subclass's current payment data and returns the chosen code. Clearing drops the selection and
 * resets the promo-code text. Both paths end by refreshing the description, and any change to
 * UseBalance or PromoCode is reported to the base class as a price-change signal.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Payment;
using Galralio.Core.Models.RestRequests.Payment;
using Galralio.Core.Models.RestResponses.PromoCodes;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Tariffs;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Purchase
{
    public abstract partial class PurchaseWithPromocodeBasePageVM<T> : PurchaseWithDiscountsBasePageVM<T>, IPurchaseWithPromocodeBasePageVM
        where T : BasePurchaseNavParam
    {
        protected PurchaseWithPromocodeBasePageVM(IPaymentManager paymentManager, ISettingsService settingsService)
            : base(paymentManager, settingsService)
        {
            SelectPromoCodeCommand =
                this.CreateCommandFromTask(() => SelectPromoCodeAsync(), null, false);

            ClearPromoCodeCommand =
                this.CreateCommandFromAction(ClearPromoCode);
        }


        [Reactive]
        public string PromoCode { get; private set; }

        [Reactive]
        public bool HasPromoCode { get; set; }

        [Reactive]
        public bool IsPromoCodeVisible { get; protected set; }

        [Reactive]
        public string PromoCodeDescription { get; private set; }

        public ReactiveCommand<Unit, Unit> ClearPromoCodeCommand { get; }

        public ReactiveCommand<Unit, Unit> SelectPromoCodeCommand { get; }

        protected PromoCodeModel SelectedPromoCode { get; set; }

        protected override IObservable<Unit> GetPriceChangesObservable()
        {
            // WhenAnyValue also emits the current pair on subscription, so the base gets one
            // signal at once and then one for each change of either value.
            return this.WhenAnyValue(p => p.UseBalance, p => p.PromoCode)
                .ToSignal();
        }

        private async Task SelectPromoCodeAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraPaymentPromocodeOpenV0());

            var request = GetMakePaymentRequest();

            var createParameter = new GetPaymentInfoRequest(request);

            var overlayVM = await NavigationManager.Overlay.Show<SelectPromoCodeViewModel, GetPaymentInfoRequest, PromoCodeModel>(createParameter, OverlayLayer.Page);

            // Whatever the overlay returns replaces the previous selection before the description
            // is updated.
            SelectedPromoCode = await overlayVM.GetResult();

            UpdatePromoCodeDescription();
        }

        private void ClearPromoCode()
        {
            SelectedPromoCode = null;
            // Resetting this text also fires the price-change signal whenever it differs from the
            // current value.
            PromoCode = "Промокод";
            UpdatePromoCodeDescription();
        }

    }
}
