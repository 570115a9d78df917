/*
 * Declares the Refit client for promo codes. It lists codes for a payment, looks up one code, and
 * reads the active promo code filter restrictions. Both lookups send the payment request as a JSON
 * body on a POST.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Rest;
using Galralio.Core.Models.RestRequests.Payment;
using Galralio.Core.Models.RestResponses.PromoCodes;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    /// <summary>
    /// Работа с промокодами
    /// </summary>
    [ControllerPath("/Promocodes")]
    public interface IPromoCodesApi
    {
        [Post("/Get")]
        Task<IEnumerable<PromoCodeModel>> GetPromoCodesAsync(
            [Body] GetPaymentInfoRequest paymentId,
            CancellationToken cancellationToken);

        /// <summary>
        /// The code text is not in the route or the body, so it goes into the query string. The
        /// payment request is sent as the body.
        /// </summary>
        [Post("/Find")]
        Task<PromoCodeModel> CheckPromoCodeAsync(
            string promocode,
            [Body] GetPaymentInfoRequest paymentId,
            CancellationToken cancellationToken);

        [Post("/GetActivePromocodeFilter")]
        Task<FilterRestrictionsDto> GetActivePromocodeFilterAsync(CancellationToken cancellationToken);
    }
}
