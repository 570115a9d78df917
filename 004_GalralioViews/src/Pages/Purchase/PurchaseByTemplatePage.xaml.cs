/*
 * Purchase page tagged with PurchaseByTemplatePageVM and the string "pay", reusing the discounts
 * base page and adding a promo-code view.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Purchase;

namespace Galralio.Views.Pages.Purchase
{
    [PagePresentation(typeof(PurchaseByTemplatePageVM), "pay")]
    public class PurchaseByTemplatePage : PurchaseWithDiscountsBasePage
    {
        public PurchaseByTemplatePage()
        {
            SetAdditionalContent(new TariffPromoCodeView());
        }
    }
}
