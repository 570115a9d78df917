/*
 * Builds the common payment request body from an IPurchaseData payload. The constructor first
 * copies the promocode and balance flags when the payload is a BasePurchaseData. It then branches
 * on the payload's runtime type: BuyData fills Items, BuyTemplateData fills TemplateId, and any
 * other payload is stored whole in Data along with its purchase type. ItemOptions pairs one
 * payload with its type for the Items list.
 */
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Account;

namespace Galralio.Core.Models.RestRequests.Payment
{
    public abstract class MakePaymentBaseRequest
    {
        protected MakePaymentBaseRequest(IPurchaseData data)
        {
            // This runs before the switch because the first two cases return early, so the values
            // are set on every branch when data is a BasePurchaseData.
            if (data is BasePurchaseData basePurchaseData)
            {
                PromocodeId = basePurchaseData.PromocodeId;
                FromBalance = basePurchaseData.FromBalance;
            }

            switch (data)
            {
                case BuyData buyData:
                    Items = buyData.Items;
                    return;
                case BuyTemplateData templateData:
                    TemplateId = templateData.TemplateId;
                    return;
                default:
                    // Only this branch sets Data and Type; the BuyData and template branches leave
                    // both null.
                    Data = data;
                    Type = data.GetPurchaseType();
                    break;
            }
        }

        protected MakePaymentBaseRequest()
        {
            
        }

        public int? PromocodeId { get; }

        public int? TemplateId { get; }

        public bool? FromBalance { get; }

        public PurchaseTypeEnum? Type { get; }

        public object Data { get; }

        /// <summary>
        /// A new array is built on each read, so changing the returned array affects no other
        /// request.
        /// </summary>
        public PaymentMethodEnum[] AvailableMethods => new[] {PaymentMethodEnum.WebView, PaymentMethodEnum.BankCard};

        public ItemOptions[] Items { get; }
    }


    public class ItemOptions
    {
        public ItemOptions(IPurchaseData data)
        {
            Data = data;
            Type = data.GetPurchaseType();
        }

        public PurchaseTypeEnum? Type { get; set; }

        public object Data { get; set; }
    }
}
