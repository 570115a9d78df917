/*
 * Maps each concrete purchase request payload to the purchase category it is billed under, using a
 * type switch over IPurchaseData.
 */
using System;
using Galralio.Core.Enums;
using Galralio.Core.Models.RestRequests.Payment;

namespace Galralio.Core.Extensions
{
    public static class PurchaseExtensions
    {
        /// <summary>
        /// Several request kinds share one purchase type, e.g. subscriptions count as Tariff and
        /// both pre-publish kinds as DorviraPrePublish.
        /// </summary>
        public static PurchaseTypeEnum GetPurchaseType(this IPurchaseData data)
        {
            // Cases match on runtime type, and several request types share a single enum value.
            return data switch
            {
                TopUpBalanceDataDto _ => PurchaseTypeEnum.Balance,
                BuyTariffData _ => PurchaseTypeEnum.Tariff,
                BuySubscriptionData _ => PurchaseTypeEnum.Tariff,
                BuyCheckData _ => PurchaseTypeEnum.AutotekaCheck,
                BuyDorviraPrePublishData _ => PurchaseTypeEnum.DorviraPrePublish,
                BuyPrePublishData _ => PurchaseTypeEnum.DorviraPrePublish,
                BuyAutotekaPackage _ => PurchaseTypeEnum.Autoteka,
                BuyChangingRegions _ => PurchaseTypeEnum.Regions,
                BuyAuctionPackage _ => PurchaseTypeEnum.Auction,
                _ => throw new ArgumentOutOfRangeException(nameof(data), data, null)
            };
        }
    }
}
