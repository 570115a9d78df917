/*
 * Purchase page whose code comes wholly from PurchaseWithDiscountsBasePage; unlike the tariff
 * pages, its constructor adds no extra content.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Purchase;

namespace Galralio.Views.Pages.Purchase
{
    [PagePresentation(typeof(PurchaseAutotekaCheckPageVM))]
    public class PurchaseAutotekaCheckPage: PurchaseWithDiscountsBasePage
    {
        public PurchaseAutotekaCheckPage()
        {
        }
    }
}
