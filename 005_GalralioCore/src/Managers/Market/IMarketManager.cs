/*
 * Declares the asynchronous contract for market data. Results come back in several shapes:
 * BaseResponse envelopes, plain models, a string, or a status-and-filter tuple.
 * GetMarketRequestParametersDto is the shared input for the market, sharing and regional
 * statistics calls, and every member takes an optional CancellationToken.
 */
using Galralio.Core.Models.Dto.Market;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Market;

namespace Galralio.Core.Managers.Market;

public interface IMarketManager
{
    Task<BaseResponse<MarketCommonModelDto>> GetMarketAsync(GetMarketRequestParametersDto parameters, CancellationToken cancellationToken = default);

    Task<BaseResponse<MarketCommonModelDto>> GetDemoMarketAsync(CancellationToken cancellationToken = default);

    Task<string> ShareMarketAsync(GetMarketRequestParametersDto paramters, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns the filter together with a separate boolean status flag as a named tuple, not inside
    /// a response envelope.
    /// </summary>
    Task<(bool status, GetMarketRequestParametersDto filter)> GetCurrentFilterAsync(CancellationToken cancellationToken = default);

    Task<CarModelDto> CheckUrlAsync(string url, CancellationToken ct = default);

    /// <summary>
    /// Paging defaults to the first 50 entries, with take as the page size and skip as the offset.
    /// </summary>
    Task<BaseResponse<MarketHistoryModel[]>> GetMarketHistoryAsync(int take = 50, int skip = 0, CancellationToken cancellationToken = default);

    Task<AdvertStatisticItem> GetAdvertStatisticsByRegionsAsync( int advertId, CancellationToken ct = default);

    Task<AdvertStatisticItem> GetStatisticsByRegionsAsync(GetMarketRequestParametersDto parameters, CancellationToken ct = default);
}
