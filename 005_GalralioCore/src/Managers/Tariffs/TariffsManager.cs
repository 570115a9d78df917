/*
 * Reads the callback form status, the free tariff description and upsale info, and sends callback
 * applications through ITariffsApi. Each call runs through HttpService.RequestAsync with the
 * default retry policy and is checked by CheckResponse. The two plain reads fail silently with
 * null, while the callback submission and the upsale request may alert the user.
 */
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Models.Http;
using Galralio.Core.Models.RestRequests;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Tariffs;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Http.Api;
using Galralio.Core.Services.Http.Interfaces;
using System;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Services.Authorization;

namespace Galralio.Core.Managers.Tariffs
{
    public class TariffsManager : BaseManager<ITariffsApi>, ITariffsManager
    {
        public TariffsManager(ITariffsApi api) : base(api)
        {
        }

        public async Task<CallbackCallResponse> GetCallbackCallFormStatusAsync(CancellationToken cancellationToken = default)
        {
            // The API method is passed as a method group, so RequestAsync calls it directly with
            // its own argument; a failure is only logged and yields null.
            var response = await HttpService.RequestAsync(Api.GetCallbackCallFormStatusAsync, cancellationToken, retryPolicy: RetryPolicyTypes.DefaultRetry);
            return CheckResponse(response, false) ? response.Result : null;
        }

        public async Task<bool> SendCallbackCallApplicationAsync(CallbackCallRequest data, CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(x => Api.SendCallbackCallApplicationAsync(data, x), cancellationToken, retryPolicy: RetryPolicyTypes.DefaultRetry);
            // Returns just the success flag; on failure an alert may already have been started.
            return CheckResponse(response);
        }

        public async Task<TariffDescriptionResponse> GetFreeTariffDescriptionAsync(CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(Api.GetFreeTariffDescriptionAsync, cancellationToken, retryPolicy: RetryPolicyTypes.DefaultRetry);
            // Silent on failure: the error is only logged and null is returned.
            return CheckResponse(response, false) ? response.Result : null;
        }

        public async Task<UpSaleDataResponse> GetUpsaleInfoAsync(UpSaleRequest data, CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(x => Api.GetUpsaleInfoAsync(data, x), cancellationToken, retryPolicy: RetryPolicyTypes.DefaultRetry);
            // Returns null on failure, after any alert CheckResponse has started.
            return CheckResponse(response) ? response.Result : null;
        }
    }
}
