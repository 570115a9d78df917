/*
 * Declares asynchronous promo code operations: listing codes, checking a single code and reading
 * filter restrictions. The list and check calls both accept an optional GetPaymentInfoRequest.
 */
using Galralio.Core.Models.RestRequests.Payment;
using Galralio.Core.Models.RestResponses.PromoCodes;

namespace Galralio.Core.Managers.PromoCodes;

public interface IPromoCodesManager
{
	Task<IEnumerable<PromoCodeModel>> GetPromoCodesAsync(GetPaymentInfoRequest request = default, CancellationToken cancellationToken = default);

	/// <summary>
	/// Returns an unnamed ValueTuple of a string and a PromoCodeModel, and the request defaults to
	/// null.
	/// </summary>
	Task<ValueTuple<string, PromoCodeModel>> CheckPromoCodeAsync(string promocode,
	                                                             GetPaymentInfoRequest request = null,
	                                                             CancellationToken cancellationToken = default);

	Task<FilterRestrictionsDto> GetFilterRestrictionsAsync(CancellationToken cancellationToken = default);
}
