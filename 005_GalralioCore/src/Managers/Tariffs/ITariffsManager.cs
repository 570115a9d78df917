/*
 * Declares asynchronous tariff calls: reading the callback-call form status, sending a
 * CallbackCallRequest, reading the free tariff description and reading upsale data for an
 * UpSaleRequest. Each call accepts an optional CancellationToken.
 */
using Galralio.Core.Models.RestRequests;
using Galralio.Core.Models.RestResponses.Tariffs;

namespace Galralio.Core.Managers.Tariffs
{
	public interface ITariffsManager
	{
        Task<CallbackCallResponse> GetCallbackCallFormStatusAsync(CancellationToken cancellationToken = default);
        Task<bool> SendCallbackCallApplicationAsync(CallbackCallRequest data, CancellationToken cancellationToken = default);

        Task<TariffDescriptionResponse> GetFreeTariffDescriptionAsync(CancellationToken cancellationToken = default);

        Task<UpSaleDataResponse> GetUpsaleInfoAsync(UpSaleRequest data, CancellationToken cancellationToken = default);
    }
}
