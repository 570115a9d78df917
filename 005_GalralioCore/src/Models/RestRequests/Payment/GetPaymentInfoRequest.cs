/*
 * Payment request built from purchase data like the others; the parameterless form leaves the
 * copied fields null.
 */
using Galralio.Core.Models.Dto.Account;

namespace Galralio.Core.Models.RestRequests.Payment
{
    public class GetPaymentInfoRequest : MakePaymentBaseRequest
    {
        public GetPaymentInfoRequest(IPurchaseData data) : base(data)
        {
            
        }

        public GetPaymentInfoRequest()
        {
        }
    }
}
