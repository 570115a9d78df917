/*
 * Refit contract for tariff endpoints: a callback-call form status and application, the free
 * tariff description, and upsale info requested with a body.
 */
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Rest;
using Galralio.Core.Models.RestRequests;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Tariffs;
using Refit;
using CallbackCallRequest = Galralio.Core.Models.RestResponses.Tariffs.CallbackCallRequest;

namespace Galralio.Core.Services.Http.Api
{
    [ControllerPath("/Tariffs")]
    public interface ITariffsApi
    {
        [Get("/GetCallbackCallFormStatus")]
        Task<CallbackCallResponse> GetCallbackCallFormStatusAsync(CancellationToken ct);
        
        /// <summary>
        /// CallbackCallRequest resolves through the alias declared above, so it means the type in
        /// RestResponses.Tariffs even though RestRequests is also imported.
        /// </summary>
        [Post("/SendCallbackCallApplication")]
        Task<BaseResponse> SendCallbackCallApplicationAsync([Body(BodySerializationMethod.Serialized)] CallbackCallRequest data, CancellationToken ct);
        
        [Get("/FreeTariffDescription")]
        Task<TariffDescriptionResponse> GetFreeTariffDescriptionAsync(CancellationToken ct);

        [Post("/GetUpsaleInfo")]
        Task<UpSaleDataResponse> GetUpsaleInfoAsync([Body(BodySerializationMethod.Serialized)] UpSaleRequest data, CancellationToken ct);
    }
}
