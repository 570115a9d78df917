/*
 * Wraps the payment endpoints of IPaymentApi in async methods, and each of them sends its call
 * through HttpService.RequestAsync with a chosen retry policy. Reads and card removal pass
 * DefaultRetry, while the two calls that make a payment pass NoRetry. Payment-making and
 * payment-info calls return the ApiManagerResponse wrapper unchanged, so the caller inspects it.
 * GetPaymentByIdAsync and RemoveBankCardsAsync run the response through CheckResponse first.
 */
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Mappers;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.RestRequests.Payment;
using Galralio.Core.Models.RestResponses.Payment;
using Galralio.Core.Services.Http.Api;
using System.Threading;
using System.Threading.Tasks;

namespace Galralio.Core.Managers.Payment;

public class PaymentManager : BaseManager<IPaymentApi>, IPaymentManager
{
    public PaymentManager(IPaymentApi apiService)
        : base(apiService)
    {
    }

    /// <summary>
    /// Unlike the other reads here, this skips CheckResponse and turns Result straight into an
    /// array through VerifyToArray.
    /// </summary>
    public async Task<SavedPaymentCardData[]> GetBankCards(CancellationToken ct = default)
        => (await HttpService.RequestAsync(ctPolly => Api.GetBankCardsAsync(ctPolly),
            ct,
            retryPolicy: RetryPolicyTypes.DefaultRetry)).Result.VerifyToArray();

    public async Task<PaymentDto> GetPaymentByIdAsync(int id, CancellationToken cancellationToken = default)
    {
        // The lambda uses the token that RequestAsync hands it, not the outer cancellationToken,
        // so each attempt receives the token RequestAsync supplies.
        var response = await HttpService.RequestAsync(ctPolly => Api.GetPaymentByIdAsync(id, ctPolly),
            cancellationToken,
            retryPolicy: RetryPolicyTypes.DefaultRetry);
        // A failed check yields null. Otherwise Result is mapped to a PaymentDto, and the ?.
        // operator turns a null response into null too.
        return CheckResponse(response) ? response?.Result.Map() : null;
    }

    /// <summary>
    /// Selects NoRetry, unlike the read calls in this class, and returns the whole wrapper for the
    /// caller to check.
    /// </summary>
    public async Task<ApiManagerResponse<MakeBankCardPaymentResponse>> MakePaymentBankCardsAsync(MakePaymentBankCardRequest request, CancellationToken cancellationToken = default)
        => await HttpService.RequestAsync(ctPolly => Api.MakePaymentBankCardAsync(request, ctPolly),
            cancellationToken,
            retryPolicy: RetryPolicyTypes.NoRetry);

    public async Task<ApiManagerResponse<MakeWebViewPaymentResponse>> MakePaymentWebViewAsync(MakePaymentWebViewRequest request, CancellationToken cancellationToken = default)
        => await HttpService.RequestAsync(ctPolly => Api.MakePaymentWebViewAsync(request, ctPolly),
            cancellationToken,
            retryPolicy: RetryPolicyTypes.NoRetry);

    public async Task<ApiManagerResponse<GetPaymentInfoResponse>> GetPaymentInfoAsync(GetPaymentInfoRequest request, CancellationToken cancellationToken = default)
        => await HttpService.RequestAsync(ctPolly => Api.GetPaymentInfoAsync(request ?? new GetPaymentInfoRequest(), ctPolly),
            cancellationToken,
            retryPolicy: RetryPolicyTypes.DefaultRetry);

    /// <summary>
    /// The bool returned is the CheckResponse verdict itself, with true passed as its second
    /// argument.
    /// </summary>
    public async Task<bool> RemoveBankCardsAsync(int[] bankCardsIds, CancellationToken cancellationToken = default)
        => CheckResponse(await HttpService.RequestAsync(ctPolly => Api.RemoveBankCardsAsync(bankCardsIds, ctPolly),
            cancellationToken,
            retryPolicy: RetryPolicyTypes.DefaultRetry), true);
}
