/*
 * Declares IPaymentApi under the /Payment controller path. The payment requests are sent as
 * bodies, while GetPaymentById's int and the bank-card ids go to the query string.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Rest;
using Galralio.Core.Models.RestRequests.Payment;
using Galralio.Core.Models.RestResponses.Payment;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    [ControllerPath("/Payment")]
    public interface IPaymentApi
    {
        //Получение информации о покупке
        [Get("/GetPaymentById")]
        Task<PaymentData> GetPaymentByIdAsync(int paymentId, CancellationToken ct);
        //Получение необходимой информации для webview оплаты
        [Post("/MakePaymentWebView")]
        Task<MakeWebViewPaymentResponse> MakePaymentWebViewAsync(
            [Body] MakePaymentWebViewRequest paymentId,
            CancellationToken ct);
        [Post("/MakePaymentBankCard")]
        Task<MakeBankCardPaymentResponse> MakePaymentBankCardAsync(
            [Body] MakePaymentBankCardRequest paymentId,
            CancellationToken ct);

        /// <summary>
        /// GetPaymentInfoRequest is posted as the body here rather than placed in a route.
        /// </summary>
        [Post("/GetPaymentInfo")]
        Task<GetPaymentInfoResponse> GetPaymentInfoAsync(
            [Body] GetPaymentInfoRequest paymentId,
            CancellationToken ct);

        [Get("/GetBankCards")]
        Task<List<SavedPaymentCardData>> GetBankCardsAsync(CancellationToken ct);

        /// <summary>
        /// Each id becomes its own query key: ids 3 and 7 give ?bankCardIds=3&amp;bankCardIds=7.
        /// </summary>
        [Post("/RemoveBankCards")]
        Task RemoveBankCardsAsync(
            [Query(CollectionFormat.Multi)] int[] bankCardIds,
            CancellationToken ct);
    }
}
