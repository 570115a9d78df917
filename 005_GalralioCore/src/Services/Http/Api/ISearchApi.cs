/*
 * Refit client contract for search and advert endpoints. Each method maps to one HTTP GET or POST
 * route, and Refit generates the implementation. Each method also takes a CancellationToken, which
 * Refit uses to cancel the call and does not send. Reads mostly pass ids and options in the query
 * string, while writes send a DTO as a serialized body. Results are bare models or arrays, or are
 * wrapped in BaseResponse.
 */
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Rest;
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestRequests.Search;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Advert;
using Galralio.Core.Models.RestResponses.FilterModels;
using Galralio.Core.Models.RestResponses.Search;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    [ControllerPath("/Search")]
    public interface ISearchApi
    {
        /// <summary>
        /// The "d" format sends the sort and period enums as numbers rather than names, so a member
        /// with underlying value 2 goes out as sort=2. The take argument is not nullable, so it is
        /// sent on every call.
        /// </summary>
        [Get("/GetCarsV2")]
        Task<SearchCarsResponse> GetCarsAsync(
            int take,
            int? skip,
            [Query(Format = "d")] SearchSortType? sort,
            [Query(Format = "d")] SearchPeriodType? period,
            bool? isAuctionEnable,
            CancellationToken ct);

        [Get("/GetCar")]
        Task<CarModel> GetCarAsync(int id, CancellationToken ct);

        [Get("/DemoCars")]
        Task<CarModel[]> GetDemoCarsAsync(int? minId, CancellationToken ct);

        /// <summary>
        /// Saving and deleting filters return a BaseResponse wrapper instead of a bare model.
        /// </summary>
        [Post("/SaveFilter")]
        Task<BaseResponse<FilterCommonInfoModel>> SaveFilterAsync([Body(BodySerializationMethod.Serialized)] FilterModelDto data, CancellationToken ct);

        [Get("/GetDoubles")]
        Task<CarModel[]> GetDoublesAsync(long id, CancellationToken ct);
        
        [Get("/GetAdvertImages")]
        Task<GalleryImageModel[]> GetAdvertImages(long id, CancellationToken ct);
        
        [Get("/GetExtendedAdvertImages")]
        Task<ExtendedAdvertImagesResponse> GetExtendedAdvertImages(long id, CancellationToken ct);

        [Get("/NewCarsV2")]
        Task<NewCarsResponse> GetNewCars(int minId, CancellationToken ct);

        [Post("/AddCarIgnore")]
        Task AddCarIgnore([Body(BodySerializationMethod.Serialized)] AddCarIgnoreRequest data, CancellationToken ct);

        /// <summary>
        /// Takes the same AddCarIgnoreRequest body as AddCarIgnore, so one request shape serves
        /// both calls.
        /// </summary>
        [Post("/ReestablishAdvert")]
        Task ReestablishAdvert([Body(BodySerializationMethod.Serialized)] AddCarIgnoreRequest data, CancellationToken ct);

        /// <summary>
        /// A POST rather than a GET, so its inputs travel in a serialized GetHiddenAdvertsRequest
        /// body instead of the query string.
        /// </summary>
        [Post("/GetHiddenAdverts")]
        Task<GetHiddenAdvertsResponse> GetHiddenAdvertsAsync([Body(BodySerializationMethod.Serialized)] GetHiddenAdvertsRequest data, CancellationToken ct);

        [Post("/DeleteFilter")]
        Task<BaseResponse<string>> DeleteFilterAsync([Body(BodySerializationMethod.Serialized)] DeleteFilterRequest data, CancellationToken ct);

        /// <summary>
        /// Only number is required. isMobile defaults to true, and AliasAs sends advertId under the
        /// query name id.
        /// </summary>
        [Get("/GetPhoneAdverts")]
        Task<CarModel[]> GetPhoneAdvertsAsync(string number, bool? isMobile = true, [AliasAs("id")]int? advertId = null, CancellationToken ct = default);

        [Get("/GetBlockedCars")]
        Task<CarModel[]> GetBlockedCarsAsync(CancellationToken ct);

        [Post("/AdvertUserCall")]
        Task<BaseResponse<AdvertUserCallResponse>> AdvertUserCall([Body(BodySerializationMethod.Serialized)] AdvertUserCallRequest data, CancellationToken ct);
        
        [Post("/SaveSearchReview")]
        Task SaveSearchReview([Body] ReviewDto review, CancellationToken ct);

        [Get("/GetByUrl")]
        Task<BaseResponse<CarModel[]>> GetByUrl(string url, CancellationToken ct);
        
        [Post("/SaveCarComment")]
        Task SaveCarComment([Body] ReviewDto review, CancellationToken ct);
        
        [Get("/GetCarDetail")]
        Task<CarDetailResponse> GetCarDetailAsync(long id, CancellationToken ct);
        
        [Get("/GetSellerProfileUrl")]
        Task<string> GetSellerProfileUrlAsync(long id, CancellationToken ct);
        
        [Get("/GetSellerChatDeeplink")]
        Task<SellerChatDeeplinkResponse> GetSellerChatDeeplink(long id, CancellationToken ct);

        [Post("/SetViewFeed")]
        Task SetViewFeed([Body] ViewFeedRequest review, CancellationToken ct);
	}

}
