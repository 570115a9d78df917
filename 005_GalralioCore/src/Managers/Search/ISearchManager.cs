/*
 * Declares the asynchronous search contract for car adverts, covering paged lists, single cars and
 * details, images, doubles, ignore and restore, saved filters, phone lookups, calls, reviews,
 * seller links and feed view. Errors surface in three styles. Some calls take an Action<int,
 * string> callback, others return a tuple whose last two elements are a string and a nullable
 * ErrorTypes, and the seller profile call uses an ApiManagerResponse wrapper. Ids are long for
 * most advert calls but int for a few.
 */
using Galralio.Core.Enums;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Advert;
using Galralio.Core.Models.Dto.Popup;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.Http;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Advert;
using Galralio.Core.Models.RestResponses.FilterModels;

namespace Galralio.Core.Managers.Search;

public interface ISearchManager
{
	/// <summary>
	/// Only take is a plain int, while skip, sort, period, the auction flag and the filter count
	/// are all nullable. errorAction is a required callback taking an int and a string, and
	/// analyticsKey is passed alongside it.
	/// </summary>
	Task<SearchCarsModelDto> GetCarsAsync(int take,
	                                      int? skip,
	                                      SearchSortType? sort,
	                                      SearchPeriodType? period,
	                                      bool? isAuctionEnable,
	                                      int? filtersCount,
	                                      Action<int, string> errorAction,
	                                      string analyticsKey,
	                                      CancellationToken ct = default);

    Task<CarModelDto> GetCarAsync(int id, CancellationToken ct = default);

    /// <summary>
    /// minId is optional and nullable, defaulting to null.
    /// </summary>
    Task<CarModelDto[]> GetDemoCarsAsync(int? minId = null, CancellationToken ct = default);

    
    /// <summary>
    /// Unlike in GetCarsAsync, the error callback here is optional and defaults to null.
    /// </summary>
    Task<BaseResponse<FilterCommonInfoModel>> SaveFilterAsync(FilterModelDto data,
                                                              Action<int, string> errorAction = null,
                                                              CancellationToken cancellationToken = default);

    Task<CarModelDto[]> GetDoublesAsync(long id, CancellationToken cancellationToken = default);

    /// <summary>
    /// showError defaults to true. GetExtendedAdvertImages returns an array of the same image type
    /// paired with an AdvertContactTypes array.
    /// </summary>
    Task<GalleryImageModelDto[]> GetAdvertImagesAsync( long id, bool showError = true, CancellationToken cancellationToken = default);

    Task<(GalleryImageModelDto[], AdvertContactTypes[] contactTypes)> GetExtendedAdvertImages(long id, CancellationToken ct = default);

    Task<NewCarsDto> GetNewCarsAsync(int id, CancellationToken cancellationToken = default);

    /// <summary>
    /// AddCarIgnoreAsync and ReestablishAdvertAsync return nullable bools, so null is a possible
    /// result besides true and false.
    /// </summary>
    Task<bool?> AddCarIgnoreAsync(long id, CancellationToken cancellationToken = default);

    Task<bool?> ReestablishAdvertAsync(long id, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// skip is a long but take is an int.
    /// </summary>
    Task<CarModelDto[]> GetHiddenAdvertsAsync(long skip, int take, CancellationToken cancellationToken = default);

    Task<bool> DeleteFilterAsync(int id, CancellationToken cancellationToken = default);

    /// <summary>
    /// The number is passed as a string, isMobile is a required nullable flag, and advertId is
    /// optional.
    /// </summary>
    Task<PhoneAdvertsModel> GetPhoneAdvertsAsync(string number,bool? isMobile, int? advertId = default, CancellationToken ct = default);
    
    Task<CarModelDto[]> GetBlockedCarsAsync(CancellationToken ct = default);

    /// <summary>
    /// The result tuple holds the call model, a string and a nullable ErrorTypes, and force is an
    /// optional nullable flag.
    /// </summary>
    Task<(AdvertUserCallModel, string, ErrorTypes?)> AdvertUserCall(int id, AdvertUserActionSourceEnum advertUserActionSource, bool? force = default, CancellationToken cancellationToken = default);

    /// <summary>
    /// SaveReviewAsync and SaveCarCommentAsync take the same ReviewDto type, written with the
    /// partial namespace Models.Dto.
    /// </summary>
    Task<bool> SaveReviewAsync(Models.Dto.ReviewDto review, CancellationToken ct = default);

    Task<CarModelDto[]> GetByUrlAsync(string url, CancellationToken ct = default);

    Task<bool> SaveCarCommentAsync(Models.Dto.ReviewDto review, CancellationToken ct = default);

    /// <summary>
    /// Uses the same three-part tuple shape as AdvertUserCall, which GetSellerChatDeeplink repeats.
    /// </summary>
    Task<(CarDetailDto, string, ErrorTypes?)> GetCarDetailAsync(long id, CancellationToken ct = default);

    Task<(SellerChatDeeplinkResponse, string, ErrorTypes?)> GetSellerChatDeeplink(long advertId, CancellationToken ct = default);

    Task<ApiManagerResponse<string>> GetSellerProfileUrlAsync(long advertId, CancellationToken ct = default);

    /// <summary>
    /// viewFeed is nullable, so null is a valid argument.
    /// </summary>
    Task<bool> SetViewFeed(SearchViewFeed? viewFeed, CancellationToken ct = default);
}
