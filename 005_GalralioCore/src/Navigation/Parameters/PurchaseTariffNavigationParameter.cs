/*
 * Builds purchase details for a tariff from a tariff model, a tariff item view model, or a long
 * list of optional publication settings. Every public constructor reaches the private one that
 * computes the name, price, discount price and store product id and hands the payment
 * TaskCompletionSource to BasePurchaseNavParam. Only the item-view-model overloads add a promo
 * code or the extra settings.
 */
using System;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Models;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Models.RestResponses.PromoCodes;
using Galralio.Core.Models.RestResponses.Tariffs;
using Galralio.Core.ViewModels.Tariffs.Items;

using Galralio.Core.Resx;

namespace Galralio.Core.Navigation.Parameters
{
    public class PurchaseTariffNavigationParameter : BasePurchaseNavParam
    {
        private PurchaseTariffNavigationParameter(
            int? tariffId,
            string name,
            string title,
            int price,
            int? priceWithDiscount,
            string inAppPurchaseProductId,
            TaskCompletionSource<PurchaseResult> makePaymentTcs) : base(makePaymentTcs)
        {
            TariffId = tariffId;
            // Name is the localized format string filled with the tariff name and title;
            // string.Format renders null arguments as empty text.
            Name = string.Format(R.PaymentViewModel_PurchaseAccountDescription, name, title);
            Price = price;
            // Without a discount the discount price equals the full price: a tariff priced 500
            // with no discount gets DiscountPrice 500, so this path never leaves it null.
            DiscountPrice = priceWithDiscount ?? price;
            // Surrounding spaces are trimmed from the product id, and a missing id becomes an
            // empty string.
            InAppPurchaseProductId = inAppPurchaseProductId?.Trim() ?? string.Empty;
        }

        /// <summary>
        /// Reads the id and prices from data.Model and the name, title and product id from the item
        /// itself; a null data gives a null id, null texts and a price of 0.
        /// </summary>
        private PurchaseTariffNavigationParameter(NewTariffItemViewModel data, TaskCompletionSource<PurchaseResult> makePaymentTcs)
            : this(
                data?.Model.Id,
                data?.Name,
                data?.Title,
                data?.Model.Price ?? 0,
                data?.Model.PriceWithDiscount,
                data?.InAppPurchaseProductId,
                makePaymentTcs)
        {
        }

        /// <summary>
        /// For a tariff model, the title placed into Name is the duration title derived from the
        /// model's Type through an extension method.
        /// </summary>
        public PurchaseTariffNavigationParameter(
            NewTariffModel data,
            TaskCompletionSource<PurchaseResult> makePaymentTcs = null)
            : this(
                data?.Id,
                data?.Name,
                data?.Type.GetDurationTitle(),
                data?.Price ?? 0,
                data?.PriceWithDiscount,
                data?.InAppPurchaseProductId,
                makePaymentTcs)
        {

        }

        /// <summary>
        /// Adds a promo code to the item-view-model path, while the publication settings keep their
        /// defaults.
        /// </summary>
        public PurchaseTariffNavigationParameter(
            NewTariffItemViewModel data,
            PromoCodeModel promoCode = null,
            TaskCompletionSource<PurchaseResult> makePaymentTcs = null)
            : this(data, makePaymentTcs)
        {
            PromoCode = promoCode;
        }

        /// <summary>
        /// Every argument is optional, so a call with no arguments lands here; name and prices come
        /// from data as above, and PromoCode stays null.
        /// </summary>
        public PurchaseTariffNavigationParameter(
            int? servicePrice = null,
            NewTariffItemViewModel data = null,
            TaskCompletionSource<PurchaseResult> makePaymentTcs = null,
            int[] regionsIds = null,
            int? selectedRegionId = null,
            int? duration = null,
            string durationText = null,
            int? autotekaId = null,
            string title = null,
            bool isDemo = false,
            bool isChangingRegions = false,
            bool isUpsale = false,
            int? checksCount = null,
            bool isAuction = false)
            : this(data, makePaymentTcs)
        {
            PrePublishServicePrice = servicePrice;
            RegionsIds = regionsIds;
            SelectedRegionId = selectedRegionId;
            Duration = duration;
            DurationText = durationText;
            AutotekaId = autotekaId;
            // This Title is separate from the title used in Name and is set only by this
            // constructor.
            Title = title;
            IsDemo = isDemo;
            IsChangingRegions = isChangingRegions;
            IsUpsale = isUpsale;
            ChecksCount = checksCount;
            IsAuction = isAuction;
        }

        public int Price { get; }

        public int? DiscountPrice { get; }

        public string Name { get; }

        public int? TariffId { get; }

        public PromoCodeModel PromoCode { get; }

        public int? PrePublishServicePrice { get; }

        public int[] RegionsIds { get; }
        public int? AutotekaId { get; }

        public int? SelectedRegionId { get; }

        public int? Duration { get; }

        public string DurationText { get; }

        public string Title { get; }

        public bool IsDemo { get; }

        /// <summary>
        /// Unlike the other values, IsChangingRegions can be changed after construction.
        /// </summary>
        public bool IsChangingRegions { get; set; }

        public bool IsUpsale { get; }
        public int? ChecksCount { get; }

        public string InAppPurchaseProductId { get; }

        public bool IsAuction { get; }
    }
}
