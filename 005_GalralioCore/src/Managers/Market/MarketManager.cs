/*
 * Exposes the market endpoints of IMarketApi, each sent through the inherited HttpService and
 * mostly gated by CheckResponse. GetParams first turns filter DTOs into request parameters, and
 * several REST results are mapped to DTOs before they are returned. A failed check yields null,
 * but GetCurrentFilterAsync skips the check and reports one error type instead.
 */
using System.Linq;
using System.Net.Http;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Mappers;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Models.Dto.Market;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.Http;
using Galralio.Core.Models.RestRequests.Market;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Market;
using Galralio.Core.Services.Http.Api;

namespace Galralio.Core.Managers.Market;

public class MarketManager(IMarketApi api) : BaseManager<IMarketApi>(api), IMarketManager
{
    public async Task<BaseResponse<MarketCommonModelDto>> GetMarketAsync(GetMarketRequestParametersDto parameters, CancellationToken cancellationToken = default)
    {
        var parameter = GetParams(parameters);
        var response = await HttpService.RequestAsync(ctPolly => Api.GetMarketAsync(parameter, ctPolly), cancellationToken);

        if (!CheckResponse(response, true))
            return null;

        var vm = response?.Result;
        
        // Rebuilds the envelope with the same Success, Created and Message, converting only Data
        // to its DTO form; a null Data stays null.
        return new BaseResponse<MarketCommonModelDto>
        {
            Success = vm.Success,
            Created = vm.Created,
            Message = vm.Message,
            Data = vm.Data?.Map()
        };
    }

    public async Task<BaseResponse<MarketCommonModelDto>> GetDemoMarketAsync(CancellationToken ct = default)
    {
        var response = await HttpService.RequestAsync(ctPolly => Api.GetDemoMarketAsync(ctPolly), ct);

        if (!CheckResponse(response, true))
            return null;

        var vm = response?.Result;
        
        return new BaseResponse<MarketCommonModelDto>
        {
            Success = vm.Success,
            Created = vm.Created,
            Message = vm.Message,
            Data = vm.Data?.Map()
        };
    }

    public async Task<string> ShareMarketAsync(GetMarketRequestParametersDto parameters, CancellationToken cancellationToken = default)
    {
        var parameter = GetParams(parameters);
        var response = await HttpService.RequestAsync(ctPolly => Api.ShareMarketAsync(parameter, ctPolly), cancellationToken);

        if (!CheckResponse(response, true))
            return null;

        // Surrounding double quotes are stripped from the raw result, so a body of "abc", quotes
        // included, becomes abc, which the IsUrl check then judges; an empty or non-URL string
        // returns null.
        var url = response?.Result?.Trim('"');

        return string.IsNullOrEmpty(url) || !url.IsUrl() ? null : url;
    }

    public async Task<(bool status, GetMarketRequestParametersDto filter)> GetCurrentFilterAsync(CancellationToken cancellationToken = default)
    {
        var response = await HttpService.RequestAsync(ctPolly => Api.GetCurrentFilterAsync(ctPolly), cancellationToken);

        // The first tuple element is true only when the error type is MarketTestRequestsEnded, not
        // when the call succeeded; with no CheckResponse gate, the filter is mapped whenever a
        // result is present.
        var isForbidden = response.ErrorType == ErrorTypes.MarketTestRequestsEnded;
        return (isForbidden, response?.Result?.Map());
    }

    public async Task<CarModelDto> CheckUrlAsync(string url, CancellationToken ct = default)
    {
        var response = await HttpService.RequestAsync(ctPolly => Api.CheckUrlAsync(url, ctPolly), ct);

        if (!CheckResponse(response))
            return null;

        // Only the first element of Data is mapped; an empty or missing array yields null.
        var result = response?.Result?.Data?.FirstOrDefault();
        return result?.Map();
    }

    /// <summary>
    /// take and skip reach the API unchanged, so the defaults request the first 50 history entries.
    /// </summary>
    public async Task<BaseResponse<MarketHistoryModel[]>> GetMarketHistoryAsync(int take = 50, int skip = 0, CancellationToken ct = default)
    {
        var response = await HttpService.RequestAsync(ctPolly => Api.GetMarketHistoryAsync(take, skip, ctPolly), ct);
        return CheckResponse(response) ? response?.Result : null;
    }

    public async Task<AdvertStatisticItem> GetAdvertStatisticsByRegionsAsync(int advertId, CancellationToken ct = default)
    {
        var response = await HttpService.RequestAsync(ctPolly => Api.GetAdvertStatisticsByRegionsAsync(advertId, ctPolly), ct);
        return CheckResponse(response) ? response?.Result : null;
    }

    public async Task<AdvertStatisticItem> GetStatisticsByRegionsAsync(GetMarketRequestParametersDto parameters, CancellationToken ct = default)
    {
        var parameter = GetParams(parameters);
        var response = await HttpService.RequestAsync(ctPolly => Api.GetStatisticsByRegionsAsync(parameter, ctPolly), ct);
        return CheckResponse(response) ? response?.Result : null;
    }
    
    /// <summary>
    /// Null parameters become a new default GetMarketRequestParameters rather than null, so the
    /// three filter-based calls always send a parameter object.
    /// </summary>
    private GetMarketRequestParameters GetParams(GetMarketRequestParametersDto parameters)
    {
        return parameters is null ? new GetMarketRequestParameters() : parameters.Map();
    }
 
}
