using Galralio.Core.Models.Dto.Account;

namespace Galralio.Core.Models.RestRequests.Payment
{
    /// <summary>
    /// A web-view payment request whose whole content comes from the base constructor.
    /// </summary>
    public class MakePaymentWebViewRequest : MakePaymentBaseRequest
    {
        public MakePaymentWebViewRequest(IPurchaseData data) : base(data)
        {
        }
    }
}
