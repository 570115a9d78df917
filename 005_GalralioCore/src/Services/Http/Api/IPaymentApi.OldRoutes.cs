/*
 * Declares IPaymentApi against /api/v1 and /api/v2 payment paths for payment lookup, web-view and
 * bank-card payments, payment info, and saved bank cards.
 */
using Galralio.Core.Models.RestRequests.Payment;
using Galralio.Core.Models.RestResponses.Payment;
using Refit;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Galralio.Core.Services.Http.Api
{
    public interface IPaymentApi
    {
        /// <summary>
        /// The {paymentId} placeholder takes the int, so 15 gives /api/v1/payment/15.
        /// </summary>
        [Get("/api/v1/payment/{paymentId}")]
        Task<PaymentData> GetPaymentByIdAsync(int paymentId, CancellationToken ct);
                
        [Post("/api/v1/payment/webview-type")]
        Task<MakeWebViewPaymentResponse> MakePaymentWebViewAsync(MakePaymentWebViewRequest paymentId,
            CancellationToken ct);
    
        [Post("/api/v1/payment/bankcard-type")]
        Task<MakeBankCardPaymentResponse> MakePaymentBankCardAsync(MakePaymentBankCardRequest paymentId,
            CancellationToken ct);
        
        [Get("/api/v2/payment/{paymentId}")]
        Task<GetPaymentInfoResponse> GetPaymentInfoAsync(GetPaymentInfoRequest paymentId, CancellationToken ct);
        
        [Get("/api/v1/payment/method/bankcard")]
        Task<List<SavedPaymentCardData>> GetBankCardsAsync(CancellationToken ct);
    
        /// <summary>
        /// The ids array for removal is the only data argument of this DELETE call.
        /// </summary>
        [Delete("/api/v1/payment/method/bankcard")]
        Task RemoveBankCardsAsync(int[] bankCardIds, CancellationToken ct);
    }
}
