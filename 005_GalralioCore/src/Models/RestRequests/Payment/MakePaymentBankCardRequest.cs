/*
 * Bank-card payment request that keeps the card payload alongside the purchase data.
 */
using Galralio.Core.Models.Dto.Account;

namespace Galralio.Core.Models.RestRequests.Payment
{
    public class MakePaymentBankCardRequest : MakePaymentBaseRequest
    {
        public MakePaymentBankCardRequest(IPurchaseData data, BaseBankCardData specialBankCardData) : base(data)
        {
            SpecialBankCardData = specialBankCardData;
            // True only when the card data is a CryptogramBankCardData; any other subtype, or
            // null, gives false.
            IsFirstPay = specialBankCardData is CryptogramBankCardData;
        }

        public bool IsFirstPay { get; }

        public object SpecialBankCardData { get; }
    }
}
