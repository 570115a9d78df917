/*
 * Fetches reference and lookup data from a remote API exposed through ICommonApi and hands it to
 * callers as DTOs, arrays or grouped collections. Every method sends its request through
 * HttpService.RequestAsync with the caller's token, the default timeout and the DefaultRetry
 * policy. Most methods then gate on CheckResponse before reading the result, and either return it
 * directly or convert each item with CommonMapper. The manager keeps no state of its own beyond
 * the Api instance passed to its base class, so methods need no particular call order and can run
 * concurrently as far as that Api allows.
 */
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Mappers;
using Galralio.Core.Models.Dto;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Http;
using Galralio.Core.Models.RestRequests;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Common;
using Galralio.Core.Models.RestResponses.FilterModels;
using Galralio.Core.Services.Http.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Galralio.Core.Managers.Common
{
    /// <summary>
    /// Only the ICommonApi given to the constructor is used, reached through the inherited Api
    /// property; the class adds no fields of its own.
    /// </summary>
    public class CommonManager : BaseManager<ICommonApi>, ICommonManager
    {
        /// <summary>
        /// The api instance is passed straight to BaseManager, and every request method below calls
        /// through it.
        /// </summary>
        public CommonManager(ICommonApi api) : base(api)
        {
        }

        public async Task<FilterDictionaryModelDto> GetFilterDictionaryAsync(GetFilterDictionaryRequest data, CancellationToken ct = default)
        {
            // The lambda receives ctPolly, the token the request service hands to each attempt,
            // and passes it to the Api call instead of ct. Because of this, a retry that the
            // service starts or cancels is seen by the underlying call.
            var response = await HttpService.RequestAsync(ctPolly => Api.GetFilterDictionaryAsync(data, ctPolly), 
                                                          ct, 
                                                          timeout: default, 
                                                          RetryPolicyTypes.DefaultRetry);
            // When CheckResponse rejects the response, the caller gets null and no partial result.
            // The same pattern repeats in most methods below.
            if (!CheckResponse(response, true, null))
                return null;
            return response?.Result;
        }
        
        public async Task<RegionCatalog> GetRegionCatalogAsync(string hash, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetRegionCatalogAsync(hash, ctPolly), 
                                                          ct, 
                                                          timeout: default, 
                                                          RetryPolicyTypes.DefaultRetry);
            if (!CheckResponse(response, true, null))
                return null;
            return response?.Result;
        }
        
        /// <summary>
        /// Each raw item in the API result is converted to a BaseDto by CommonMapper.Map, then
        /// collected with VerifyToArray.
        /// </summary>
        public async Task<BaseDto[]> GetMarkModels(int markId, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetMarkModels(markId, ctPolly), 
                                                          ct, 
                                                          timeout: default, 
                                                          RetryPolicyTypes.DefaultRetry);
            if (!CheckResponse(response, true, null))
                return null;
            // Only the response itself is null-conditional here, so the mapping runs directly on
            // Result once CheckResponse has passed.
            return response?.Result.Select(item => CommonMapper.Map(item)).VerifyToArray();
        }
        
        public async Task<int[]> GetModelYears(int modelId, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetModelYears(modelId, ctPolly), 
                                                          ct, 
                                                          timeout: default, 
                                                          RetryPolicyTypes.DefaultRetry);
            if (!CheckResponse(response, true, null))
                return null;
            return response.Result.VerifyToArray();
        }
        
        /// <summary>
        /// generationId, yearMin and yearMax are forwarded unchanged, including null, so any
        /// narrowing of the year list is left to the API.
        /// </summary>
        public async Task<int[]> GetYears(int markId, int modelId, int? generationId, 
                                          int? yearMin = default, int? yearMax = default, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetYears(markId, modelId, generationId, 
                                                                                  yearMin, yearMax, ctPolly), 
                                                          ct, 
                                                          timeout: default, 
                                                          RetryPolicyTypes.DefaultRetry);
            if (!CheckResponse(response, true, null))
                return null;
            return response.Result.VerifyToArray();
        }
        
        public async Task<BaseDto[]> GetModelModifications(int modelId, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetModelModifications(modelId, ctPolly), 
                                                          ct, 
                                                          timeout: default, 
                                                          RetryPolicyTypes.DefaultRetry);
            if (!CheckResponse(response, true, null))
                return null;
            return response?.Result?.Select(item => CommonMapper.Map(item)).VerifyToArray();
        }
        
        public async Task<BaseDto[]> GetYearGenerations(int year, int modelId, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetYearGenerations(year, modelId, ctPolly), 
                                                          ct, 
                                                          timeout: default, 
                                                          RetryPolicyTypes.DefaultRetry);
            if (!CheckResponse(response, true, null))
                return null;
            return response?.Result?.Select(item => CommonMapper.Map(item)).VerifyToArray();
        }
        
        public async Task<int[]> GetBodyTypes(int generationId, int modelId, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetBodyTypes(generationId, modelId, ctPolly), 
                                                          ct, 
                                                          timeout: default, 
                                                          RetryPolicyTypes.DefaultRetry);
            // On failure this method returns an empty array, while its sibling methods return
            // null. Callers that switch between these lookups must handle both outcomes.
            if (!CheckResponse(response, true, null))
                return Array.Empty<int>();
            return response.Result.VerifyToArray();
        }
        
        public async Task<decimal[]> GetVolumes(int generationId, int modelId, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetVolumes(generationId, modelId, ctPolly), 
                                                          ct, 
                                                          timeout: default, 
                                                          RetryPolicyTypes.DefaultRetry);
            if (!CheckResponse(response, true, null))
                return null;
            return response.Result.VerifyToArray();
        }
        
        public async Task<int[]> GetEngineTypes(int generationId, int modelId, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetEngineTypes(generationId, modelId, ctPolly), 
                                                          ct, 
                                                          timeout: default, 
                                                          RetryPolicyTypes.DefaultRetry);
            if (!CheckResponse(response, true, null))
                return null;
            return response.Result.VerifyToArray();
        }
        
        public async Task<int[]> GetTransmissions(int generationId, int modelId, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetTransmissions(generationId, modelId, ctPolly), 
                                                          ct, 
                                                          timeout: default, 
                                                          RetryPolicyTypes.DefaultRetry);
            if (!CheckResponse(response, true, null))
                return null;
            return response.Result.VerifyToArray();
        }
        
        /// <summary>
        /// This method skips CheckResponse and always returns a tuple. A failed request therefore
        /// still yields a DTO, whose Url is null when Result is null, together with the error type.
        /// </summary>
        public async Task<(AdvertUrlDto payload, string errorMessage, ErrorTypes? errorType)> GetAdvertUrlAsync(int advertId, AdvertUserActionSourceEnum source, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetAdvertUrlAsync(advertId, source, ctPolly), 
                                                          ct, 
                                                          timeout: default, 
                                                          RetryPolicyTypes.DefaultRetry);
            var item = new AdvertUrlDto {Url = response.Result?.Data};
            // The flag is true only when the response's ErrorType equals FreeTariffContactLimit.
            // This lets callers tell that limit apart from other failures without inspecting
            // errorType themselves.
            item.IsFreeTariffClickLimit = response.ErrorType == ErrorTypes.FreeTariffContactLimit;
            // The message comes from Result rather than from the error, so it is null when no
            // result body came back.
            return (item, response.Result?.Message, response.ErrorType);
        }

        /// <summary>
        /// Flattened complectation items are regrouped by GroupId into ComplectationItemsGroup
        /// objects. A failed or empty response yields an empty array, never null.
        /// </summary>
        public async Task<IEnumerable<ComplectationItemsGroup>> GetComplectationItemsAsync(CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetComplectationItemsAsync(ctPolly),
                                                          ct,
                                                          timeout: default,
                                                          RetryPolicyTypes.DefaultRetry);
            if (!CheckResponse(response, true, null) || response.Result.IsNullOrEmpty())
                return Array.Empty<ComplectationItemsGroup>();
            // The dictionary is keyed by GroupId, so items that share an id end up in one group
            // even when they are not adjacent in the response.
            var groups = new Dictionary<int, ComplectationItemsGroup>();
            foreach (var complectationItem in response.Result)
            {
                // The group is created before the item is validated. A group whose items are all
                // invalid therefore still exists, with an empty Items list.
                if (!groups.ContainsKey(complectationItem.GroupId))
                    groups.Add(complectationItem.GroupId, new ComplectationItemsGroup(complectationItem.GroupId, complectationItem.GroupName));
                // Items with a non-positive Id or a blank Name are dropped. They can still have
                // created their group and set its initial name.
                if (complectationItem.Id <= 0 || string.IsNullOrWhiteSpace(complectationItem.Name))
                    continue;
                var group = groups[complectationItem.GroupId];
                // A group whose first item carried a blank GroupName can take its name from a
                // later valid item. For example, take (Id 0, GroupId 5, GroupName "") followed by
                // (Id 7, GroupId 5, GroupName "Safety", Name "ABS"). The first item creates group
                // 5 without a name and is skipped. The second gives it the name "Safety" and adds
                // "ABS".
                if (string.IsNullOrWhiteSpace(group.Name) && !string.IsNullOrWhiteSpace(complectationItem.GroupName))
                    group.Name = complectationItem.GroupName;
                group.Items.Add(CommonMapper.Map(complectationItem));
            }
            // Groups that still have no name are removed here, while named groups with no items
            // are kept. In the example above, if the second item also had a blank GroupName, group
            // 5 would be dropped entirely.
            return groups.Select(a => a.Value).Where(a => !string.IsNullOrWhiteSpace(a.Name)).ToArray();
        }
        
        public async Task<BaseDto[]> GetLocationsAsync(CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetLocations(ctPolly),
                                                          ct,
                                                          timeout: default,
                                                          RetryPolicyTypes.DefaultRetry);

            if (!CheckResponse(response, true, null) || response.Result.IsNullOrEmpty())
                return Array.Empty<BaseDto>();
            // Each location is copied into a plain BaseDto holding only Id and Name, without going
            // through CommonMapper.
            return response.Result.Select(a => new BaseDto(a.Id, a.Name)).ToArray();
        }
        
        public async Task<object> GetResourcesAsync(string[] data, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetResources(data, ctPolly),
                                                          ct,
                                                          timeout: default,
                                                          RetryPolicyTypes.DefaultRetry);
            // This method passes false as CheckResponse's second argument, unlike the other
            // methods, and returns the untyped result or null.
            return CheckResponse(response, false, null) ? response.Result : null;
        }
    }
}
