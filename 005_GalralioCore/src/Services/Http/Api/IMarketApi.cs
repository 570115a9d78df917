/*
 * Declares the Refit client for market data. It loads the market list, or a demo version, for a
 * set of filter parameters, and can share the market or get statistics for the same filter. It
 * also reads the saved current filter, checks an advert URL, pages through history, and gets
 * per-region statistics for one advert. GetCurrentFilterAsync returns the same parameter type that
 * the market queries accept.
 */
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Rest;
using Galralio.Core.Models.RestRequests.Market;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Market;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    /// <summary>
    /// Работа с Рыночком
    /// </summary>
    [ControllerPath("/Market")]
    public interface IMarketApi
    {
        /// <summary>
        /// On a GET, Refit flattens the properties of the parameters object into query string
        /// values.
        /// </summary>
        [Get("/GetMarket")]
        Task<BaseResponse<MarketCommonModel>> GetMarketAsync(
            GetMarketRequestParameters parameters,
            CancellationToken ct);

        [Get("/DemoMarket")]
        Task<BaseResponse<MarketCommonModel>> GetDemoMarketAsync(CancellationToken ct);

        /// <summary>
        /// The return type is string, so the response body is returned as raw text without JSON
        /// deserialization.
        /// </summary>
        [Get("/ShareMarket")]
        Task<string> ShareMarketAsync(GetMarketRequestParameters parameters, CancellationToken ct);

        [Get("/GetCurrentFilter")]
        Task<GetMarketRequestParameters> GetCurrentFilterAsync(CancellationToken ct);

        [Get("/CheckUrl")]
        Task<BaseResponse<CarModel[]>> CheckUrlAsync(string url, CancellationToken ct);

        /// <summary>
        /// Paging is done through the query: skip is how many entries to pass over, and take is how
        /// many to return.
        /// </summary>
        [Get("/MarketHistory")]
        Task<BaseResponse<MarketHistoryModel[]>> GetMarketHistoryAsync(
            int take,
            int skip,
            CancellationToken ct);
        
        [Get("/GetAdvertStatisticsByRegions")]
        Task<AdvertStatisticItem> GetAdvertStatisticsByRegionsAsync(int advertId, CancellationToken ct);

        [Get("/GetStatisticsByRegions")]
        Task<AdvertStatisticItem> GetStatisticsByRegionsAsync(GetMarketRequestParameters parameters, CancellationToken ct);
    }
}
