/*
 * Base for purchase payloads that fixes the pay-from-balance flag and an optional promocode id at
 * construction. MakePaymentBaseRequest copies both.
 */
using Galralio.Core.Models.Dto.Account;

namespace Galralio.Core.Models.RestRequests.Payment
{
    public abstract class BasePurchaseData : IPurchaseData
    {
        protected BasePurchaseData(bool fromBalance, int? promocodeId = null)
        {
            FromBalance = fromBalance;
            PromocodeId = promocodeId;
        }

        public bool FromBalance { get; }

        public int? PromocodeId { get; }
    }
}
