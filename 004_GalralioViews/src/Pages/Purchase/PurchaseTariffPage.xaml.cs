/*
 * Built like the template purchase page: the discounts base page plus a new TariffPromoCodeView,
 * tagged with PurchaseTariffPageVM.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Purchase;

namespace Galralio.Views.Pages.Purchase
{
    [PagePresentation(typeof(PurchaseTariffPageVM))]
    public class PurchaseTariffPage : PurchaseWithDiscountsBasePage
    {
        public PurchaseTariffPage()
        {
            SetAdditionalContent(new TariffPromoCodeView());
        }
    }
}
