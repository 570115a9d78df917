/*
 * Payment page that buys by template id. An optional promo code can arrive in a URI query and is
 * applied once before the price is updated. Either Prepare overload sets TemplateId before the
 * base preparation. UpdatePrice first checks any pending URI promo code, then runs the base price
 * logic.
 */
using System.Threading.Tasks;
using Galralio.Core.Managers.Payment;
using Galralio.Core.Managers.PromoCodes;
using Galralio.Core.Models.RestRequests.Payment;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Settings;
using Galralio.Core.Extensions;

namespace Galralio.Core.ViewModels.Purchase
{
    public class PurchaseByTemplatePageVM : PurchaseWithPromocodeBasePageVM<PurchaseByTemplateNavParam>
    {
        private readonly IPromoCodesManager _promoCodesManager;

        private string _uriPromocode;

        public PurchaseByTemplatePageVM(IPaymentManager paymentManager, ISettingsService settingsService, IPromoCodesManager promoCodesManager) : base(paymentManager, settingsService)
        {
            _promoCodesManager = promoCodesManager;

            IsPromoCodeVisible = true;
        }

        public override string Title => "Оплата";

        public int TemplateId { get; private set; }

        public override void Prepare(PurchaseByTemplateNavParam param)
        {
            TemplateId = param.TemplateId;
            base.Prepare(param);
        }

        public override void Prepare(UriNavigationParameter param)
        {
            // A URI with no id in its path yields int.MinValue as the template id. The promo code
            // is read from the query key "promocode", which is nameof(PromoCode) lower-cased.
            TemplateId = (int) (param.IdFromUriPath ?? int.MinValue);
            _uriPromocode = param.Queries.GetStringValue(nameof(PromoCode).ToLowerInvariant());
            logger.Information("find promocode - " + _uriPromocode);

            base.Prepare(new PurchaseByTemplateNavParam(TemplateId));
        }

        protected override IPurchaseData GetMakePaymentRequest()
        {
            return new BuyTemplateData(TemplateId, SelectedPromoCode?.Id, UseBalance);
        }

        protected override async Task UpdatePrice()
        {
            await CheckPromocode();
            await base.UpdatePrice();
        }

        private async Task CheckPromocode()
        {
            if (string.IsNullOrWhiteSpace(_uriPromocode))
            {
                return;
            }

            // The field is cleared before the await, so the code is checked only once even if
            // UpdatePrice runs again. The check request carries only the template id and balance
            // flag, with no promo code id. The first returned value is discarded and
            // SelectedPromoCode takes the second.
            var promocode = _uriPromocode;
            _uriPromocode = null;
            (_, SelectedPromoCode) = await _promoCodesManager.CheckPromoCodeAsync(
                promocode, new GetPaymentInfoRequest(new BuyTemplateData(TemplateId, fromBalance: UseBalance)));

            UpdatePromoCodeDescription();
        }
    }
}
