/*
 * Lists promo codes, checks a single code and reads filter restrictions from IPromoCodesApi, each
 * call going through HttpService.RequestAsync with DefaultRetry. A null GetPaymentInfoRequest is
 * swapped for an empty one before it reaches the API. Results come back as the API models without
 * mapping, or null when CheckResponse fails.
 */
using Galralio.Core.Enums;
using Galralio.Core.Models.RestRequests.Payment;
using Galralio.Core.Services.Http.Api;
using System.Threading;
using System.Threading.Tasks;

namespace Galralio.Core.Managers.PromoCodes
{
    public class PromoCodesManager : BaseManager<IPromoCodesApi>, IPromoCodesManager
    {
        public PromoCodesManager(IPromoCodesApi apiService)
            : base(apiService)
        {
        }

        public async Task<System.Collections.Generic.IEnumerable<Models.RestResponses.PromoCodes.PromoCodeModel>> GetPromoCodesAsync(GetPaymentInfoRequest request = null, CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetPromoCodesAsync(request ?? new GetPaymentInfoRequest(), ctPolly),
                cancellationToken,
                retryPolicy: RetryPolicyTypes.DefaultRetry);
            return CheckResponse(response, true) ? response.Result : null;
        }

        /// <summary>
        /// Returns an (error, model) pair. On a failed check it holds the response Error and a null
        /// model. Otherwise it holds null and the Result.
        /// </summary>
        public async Task<(string, Models.RestResponses.PromoCodes.PromoCodeModel)> CheckPromoCodeAsync(string promocode, GetPaymentInfoRequest request = null, CancellationToken cancellationToken = default)
        {
            var loginResponse = await HttpService
                                      .RequestAsync(ctPolly => Api.CheckPromoCodeAsync(promocode, request ?? new GetPaymentInfoRequest(), ctPolly),
                                                    cancellationToken,
                                                    retryPolicy: RetryPolicyTypes.DefaultRetry);

            if (!CheckResponse(loginResponse))
            {
                return (loginResponse.Error, null);
            }

            return (null, loginResponse.Result);
        }

        /// <summary>
        /// Calls the API's active-promocode filter endpoint. CheckResponse gets no second argument
        /// here, unlike in GetPromoCodesAsync.
        /// </summary>
        public async Task<Models.RestResponses.PromoCodes.FilterRestrictionsDto> GetFilterRestrictionsAsync(CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetActivePromocodeFilterAsync(ctPolly),
                cancellationToken,
                retryPolicy: RetryPolicyTypes.DefaultRetry);
            return CheckResponse(response) ? response.Result : null;
        }
    }
}
