/*
 * Wraps the filter API behind async methods that send one request each through
 * HttpService.RequestAsync and gate the payload with CheckResponse. Reads return the DTO, or null
 * when the check fails. Mutations return a bool, and some of them also require a Success flag in
 * the body. GetDefaultCurrentFilterAsync is built on GetFiltersAsync, so it makes the same request
 * and fails in the same cases.
 */
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.Http;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.FilterModels;
using Galralio.Core.Services.Http.Api;
using Galralio.Core.Models.Dto.Filter;
using System;
using System.Linq;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;

namespace Galralio.Core.Managers.Filters
{
    public class FiltersManager : BaseManager<IFilterApi>, IFiltersManager
    {
        public FiltersManager(IFilterApi apiService)
            : base(apiService)
        { }

        /// <summary>
        /// Both branches return response.Result, so the check's outcome does not change the return
        /// value, and the caller must inspect the BaseResponse itself.
        /// </summary>
        public async Task<BaseResponse> ConfigureFiltersNotificationsAsync(ConfigureFiltersNotificationsDto model, CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(ctPolly =>
            {
                return Api.ConfigureFiltersNotificationsAsync(model, ctPolly);
            }, cancellationToken);

            if (CheckResponse(response))
            {
                return response?.Result;
            }

            return response.Result;
        }

        public async Task<FilterModelDto[]> GetFiltersAsync(CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetFiltersAsync(ctPolly), ct);

            if (!CheckResponse(response))
                return null;

            return response?.Result?.VerifyToArray();
        }

        public async Task<FilterDetailsModelDto> GetFilterDetailsAsync(FilterModelDto filterModel, CancellationToken ct = default)
        {
            // Unlike the other calls here, this one passes a ten-second TimeSpan and
            // RetryPolicyTypes.NoRetry to RequestAsync instead of its defaults.
            var response = await HttpService.RequestAsync(ctPolly => Api.GetFilterDetailsAsync(filterModel, ctPolly), ct, TimeSpan.FromSeconds(10), RetryPolicyTypes.NoRetry);

            return CheckResponse(response)
                        ? response.Result
                        : null;
        }

        /// <summary>
        /// Picks the first filter flagged IsCurrent, in server order. For example, flags [false,
        /// true, true] select the second filter. It returns null if the fetch failed or no filter
        /// is current.
        /// </summary>
        public async Task<FilterModelDto> GetDefaultCurrentFilterAsync(CancellationToken cancellationToken = default)
        {
            var filters = await GetFiltersAsync(cancellationToken);

            return filters?.FirstOrDefault(item => item.IsCurrent);
        }

        public async Task<bool> DeleteFiltersAsync(int[] ids, CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(ctPolly =>
            {
                return Api.DeleteFiltersAsync(ids, ctPolly);
            }, cancellationToken);

            // Needs both a passing check and an explicit Success == true, so a null Result or a
            // false Success gives false.
            return CheckResponse(response) && response?.Result?.Success == true;
        }

        public async Task<bool> UpdateRegionsForFiltersAsync(UpdateRegionForFiltersDto model, CancellationToken cancellationToken = default)
        {
            HttpResponse<Unit> response = await HttpService.RequestAsync(ctPolly =>
            {
                return Api.UpdateRegionsForFiltersAsync(model, ctPolly);
            }, cancellationToken);

            // The payload is Unit, so success comes from response.IsSuccess rather than a Success
            // field in the body.
            return CheckResponse(response)
                        && response.IsSuccess;
        }

        public async Task<string> GenerateFilterNameAsync(FilterModelDto filterModel, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GenerateFilterNameAsync(filterModel, ctPolly), ct);

            // Returns the generated name from the Data field, or null on failure or when Result is
            // null.
            return CheckResponse(response)
                        ? response.Result?.Data
                        : null;
        }

        public async Task<FilterModelDto> ResetFilterBrandsAsync(FilterModelDto filterModel, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.ResetFilterBrandsAsync(filterModel, ctPolly), ct);

            return CheckResponse(response)
                        ? response.Result
                        : null;
        }

        public async Task<bool> SetEnabledFiltersAsync(int[] ids, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.SetEnabledFiltersAsync(ids, ctPolly), ct);

            // Follows the same rule as DeleteFiltersAsync: the check must pass and Success must be
            // exactly true.
            return CheckResponse(response)
                        && response?.Result?.Success == true;
        }

        public async Task<FilterRecommendationResultDto> GetFilterRecommendations(int[] regionIds, int[] citiesIds, int[] marks, int[] markTypes, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => 
                        Api.GetFilterRecommendationsAsync(regionIds, 
                            citiesIds, marks,
                            markTypes, ctPolly), ct);

            // Passes needUserNotify as false and returns null when the check fails.
            return CheckResponse(response, needUserNotify:false)
                        ? response.Result
                        : null;
        }
    }
}
