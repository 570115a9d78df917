/*
 * Declares the asynchronous payment contract: reading a payment by id, starting bank-card or
 * web-view payments, fetching payment info, and listing or removing saved cards. The payment start
 * and info calls return ApiManagerResponse wrappers, while the card calls return a plain array or
 * a bool.
 */
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.RestRequests.Payment;
using Galralio.Core.Models.RestResponses.Payment;

namespace Galralio.Core.Managers.Payment;

public interface IPaymentManager
{
    Task<PaymentDto> GetPaymentByIdAsync(int id, CancellationToken cancellationToken = default);

    Task<ApiManagerResponse<MakeBankCardPaymentResponse>> MakePaymentBankCardsAsync(MakePaymentBankCardRequest request, CancellationToken cancellationToken = default);

    Task<ApiManagerResponse<MakeWebViewPaymentResponse>> MakePaymentWebViewAsync(MakePaymentWebViewRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// The request defaults to null, so the call can be made with no arguments.
    /// </summary>
    Task<ApiManagerResponse<GetPaymentInfoResponse>> GetPaymentInfoAsync(GetPaymentInfoRequest request = default, CancellationToken cancellationToken = default);

    Task<SavedPaymentCardData[]> GetBankCards(CancellationToken ct = default);

    /// <summary>
    /// Takes an array of integer card ids and reports one bool for the whole batch.
    /// </summary>
    Task<bool> RemoveBankCardsAsync(int[] bankCardsIds, CancellationToken cancellationToken = default);
}
