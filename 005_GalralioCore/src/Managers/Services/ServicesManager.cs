/*
 * Fetches pre-publish items and region ids and changes the user's region through IServicesApi.
 * Each call goes through HttpService.RequestAsync with the default retry policy, then through
 * CheckResponse with user alerts turned off, so failures are only logged.
 */
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Models.Http;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Services;
using Galralio.Core.Services.Http.Api;
using Galralio.Core.Services.Http.Interfaces;
using System.Threading;
using System.Threading.Tasks;
using System;

namespace Galralio.Core.Managers.Services
{
    public class ServicesManager : BaseManager<IServicesApi>, IServicesManager
    {
        public ServicesManager(IServicesApi api) : base(api)
        {
        }

        public async Task<DorviraPrePublishModel[]> GetPrePublishListAsync(
            int? tariffId = null,
            bool all = false,
            int[] id = null,
            CancellationToken ct = default)
        {
            // The lambda forwards the argument that RequestAsync supplies as the API method's last
            // parameter.
            var response = await HttpService.RequestAsync(b => Api.GetPrePublishListAsync(tariffId, all, id, b), ct, retryPolicy: RetryPolicyTypes.DefaultRetry);
            // A failed request returns null, so callers must handle a null array.
            if (!CheckResponse(response, false)) return null;

            return response.Result;
        }

        public async Task<bool> ChangeRegionAsync(int? newRegionId, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(b => Api.ChangeRegionAsync(newRegionId, b), ct, retryPolicy: RetryPolicyTypes.DefaultRetry);
            return CheckResponse(response, false);
        }

        public async Task<RegionIdModel[]> GetRegionsIdsAsync(
            int? duration = null,
            CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(b => Api.GetRegionsIdsAsync(duration, b), ct, retryPolicy: RetryPolicyTypes.DefaultRetry);
            // Unlike GetPrePublishListAsync, a failed request yields an empty array rather than
            // null.
            return !CheckResponse(response, false) ? Array.Empty<RegionIdModel>() : response.Result;
        }
    }
}
