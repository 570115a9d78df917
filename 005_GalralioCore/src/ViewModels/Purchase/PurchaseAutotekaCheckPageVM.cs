/*
 * Builds the purchase request for a report-check page. The parameter stored in Prepare decides
 * whether a single check or a package is bought, and the inherited base classes send that request.
 */
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Enums;
using Galralio.Core.Managers.Payment;
using Galralio.Core.Models.RestRequests.Payment;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Settings;

namespace Galralio.Core.ViewModels.Purchase
{
    public class PurchaseAutotekaCheckPageVM : PurchaseWithDiscountsBasePageVM<PurchaseAutotekaCheckNavParam>
    {
        private PurchaseAutotekaCheckNavParam _param = new PurchaseAutotekaCheckNavParam();

        public PurchaseAutotekaCheckPageVM(IPaymentManager paymentManager, ISettingsService settingsService) : base(
            paymentManager,
            settingsService)
        {
        }

        public override string Title => "Покупка отчёта";

        public override void Prepare(PurchaseAutotekaCheckNavParam param)
        {
            _param = param;
            base.Prepare(param);
        }

        /// <summary>
        /// Without a package id, the request buys exactly one check of the given CheckType.
        /// Otherwise it is a BuyData with no promo code, no upsale and no tariff data, wrapping one
        /// package item.
        /// </summary>
        protected override IPurchaseData GetMakePaymentRequest()
        {
            if (_param.AutotekaPackageId == null)
            {
                return new BuyCheckData(1, _param.CheckType, UseBalance, _param.FeedId, _param.Number);
            }

            return new BuyData(null, UseBalance, false, null,
                new ItemOptions(new BuyAutotekaPackage(_param.AutotekaPackageId.Value, UseBalance, _param.FeedId, _param.Number)));
        }
    }
}
