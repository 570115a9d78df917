/*
 * Exposes the search endpoints of ISearchApi (car listings, single cars, demo and duplicate cars,
 * gallery images, filters, hidden and blocked adverts, phone lookups, reviews, seller links) as
 * async methods that return DTOs. Every method follows one path: build any request object, run the
 * API call through HttpService.RequestAsync, judge the response with CheckResponse from the base
 * class, then map the payload through SearchMapper or PopupMapper. Failure yields null, an empty
 * array, false or a tuple carrying the error, depending on the method. The only shared state is
 * the Api and HttpService held by the base manager, and the methods need no particular call order.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Mappers;
using Galralio.Core.Models;
using Galralio.Core.Models.Http;
using Galralio.Core.Models.RestRequests.Search;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Advert;
using Galralio.Core.Models.RestResponses.FilterModels;
using Galralio.Core.Services.Http.Api;

namespace Galralio.Core.Managers.Search
{
    /// <summary>
    /// Manager over ISearchApi that turns raw responses into DTOs and flattens failures into simple
    /// return values.
    /// </summary>
    public class SearchManager : BaseManager<ISearchApi>, ISearchManager
    {
        public SearchManager(ISearchApi api) : base(api)
        {
        }

        /// <summary>
        /// Fetches a page of search results; filtersCount lengthens the request timeout, and
        /// errorAction is handed to CheckResponse.
        /// </summary>
        public async Task<Galralio.Core.Models.Dto.Search.SearchCarsModelDto> GetCarsAsync(
            int take,
            int? skip,
            SearchSortType? sort,
            SearchPeriodType? period,
            bool? isAuctionEnable,
            int? filtersCount,
            Action<int, string> errorAction,
            string analyticsKey,
            CancellationToken ct = default)
        {
            // The API call is built inside a lambda that receives its own token from HttpService,
            // so HttpService decides when and with which token the call runs; the caller's ct and
            // the computed timeout go alongside.
            var response = await HttpService.RequestAsync(ctPolly =>
                    Api.GetCarsAsync(take, skip, sort, period, isAuctionEnable, ctPolly),
                ct, GetTimeoutFromFiltersCount(filtersCount));

            // A response that passes the check but has no Result still gives null, so callers need
            // only test the returned model.
            if (CheckResponse(response, true, errorAction) && response?.Result != null)
            {
                return new()
                {
                    AdvertCars = response.Result?.AdvertCars?.Select(item => SearchMapper.Map(item))?.ToArray(),
                    ActualCount = response.Result?.ActualCount,
                };
            }

            return null;
        }
        
        /// <summary>
        /// Loads one car by id, or null when the check fails or the payload is empty.
        /// </summary>
        public async Task<Galralio.Core.Models.Dto.Search.CarModelDto> GetCarAsync(int id, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly =>
                    Api.GetCarAsync(id, ctPolly),
                ct);

            if (!CheckResponse(response) || response?.Result == null)
            {
                return null;
            }

            return response?.Result is { } item ? SearchMapper.Map(item) : null;
        }

        public async Task<Galralio.Core.Models.Dto.Search.CarModelDto[]> GetDemoCarsAsync(int? minId, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetDemoCarsAsync(minId, ctPolly), ct);

            // The false second argument is the same flag GetAdvertImagesAsync forwards as
            // showError.
            if (CheckResponse(response, false) && response?.Result != null)
            {
                return response?.Result?.Select(item => SearchMapper.Map(item))?.ToArray();
            }

            return null;
        }

        public async Task<BaseResponse<FilterCommonInfoModel>> SaveFilterAsync(
            Models.Dto.Search.FilterModelDto data, Action<int, string> errorAction = null,
            CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.SaveFilterAsync(data, ctPolly), ct);

            // CheckResponse still runs with errorAction, but both branches yield response.Result,
            // so callers get the server's filter info whatever the check says.
            return CheckResponse(response, true, errorAction) ? response?.Result : response.Result;
        }

        /// <summary>
        /// Returns cars the server reports for the given advert id, or null on a failed check.
        /// </summary>
        public async Task<Galralio.Core.Models.Dto.Search.CarModelDto[]> GetDoublesAsync(long id, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetDoublesAsync(id, ctPolly), ct);

            if (!CheckResponse(response))
            {
                return null;
            }

            return response?.Result?.Select(item => SearchMapper.Map(item))?.ToArray();
        }

        public async Task<Galralio.Core.Models.Dto.Popup.GalleryImageModelDto[]> GetAdvertImagesAsync(
            long id, bool showError = true, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetAdvertImages(id, ctPolly), ct: ct);

            if (!CheckResponse(response, showError))
            {
                return null;
            }

            return response?.Result?.Select(item => PopupMapper.Map(item))?.ToArray();
        }

        public async Task<(Models.Dto.Popup.GalleryImageModelDto[], AdvertContactTypes[] contactTypes)>
            GetExtendedAdvertImages(long id, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetExtendedAdvertImages(id, ctPolly), ct: ct);

            if (!CheckResponse(response, false))
            {
                return (null, null);
            }

            var result = response.Result;

            // Null image entries become null elements instead of being passed to PopupMapper.Map.
            var images = result?.Images
                ?.Select(item => item == null ? null : PopupMapper.Map(item))
                .VerifyToArray();

            var contactTypes = result?.ContactTypes.VerifyToArray();

            return (images, contactTypes);
        }

        public async Task<Galralio.Core.Models.Dto.Search.NewCarsDto> GetNewCarsAsync(int id, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetNewCars(id, ctPolly), ct);

            // On failure or an empty payload a NewCarsDto built from two nulls is returned rather
            // than null, so callers always get an object.
            return !CheckResponse(response, false) || response.Result == null
                ? new(null, null)
                : SearchMapper.Map(response.Result);
        }

        public async Task<bool?> AddCarIgnoreAsync(long id, CancellationToken ct = default)
        {
            var data = new AddCarIgnoreRequest
            {
                Id = id,
            };

            var response = await HttpService.RequestAsync(ctPolly => Api.AddCarIgnore(data, ctPolly), ct);

            // Although the return type is bool?, this expression only produces true or false,
            // never null.
            return CheckResponse(response) ? true : false;
        }

        public async Task<bool?> ReestablishAdvertAsync(long id, CancellationToken ct = default)
        {
            // The restore call sends the same request shape as AddCarIgnoreAsync, carrying only
            // the advert id.
            var data = new AddCarIgnoreRequest
            {
                Id = id,
            };

            var response = await HttpService.RequestAsync(ctPolly => Api.ReestablishAdvert(data, ctPolly), ct);

            return CheckResponse(response) ? true : false;
        }

        public async Task<Galralio.Core.Models.Dto.Search.CarModelDto[]> GetHiddenAdvertsAsync(
            long skip, int take, CancellationToken ct = default)
        {
            var data = new GetHiddenAdvertsRequest
            {
                Skip = skip,
                Take = take,
            };

            var response = await HttpService.RequestAsync(ctPolly => Api.GetHiddenAdvertsAsync(data, ctPolly), ct);

            if (!CheckResponse(response))
            {
                return null;
            }

            // Only the Items of the paged payload are mapped; paging information beyond skip and
            // take is not returned.
            return response?.Result?.Items?.Select(item => SearchMapper.Map(item))?.ToArray();
        }

        public async Task<bool> DeleteFilterAsync(int id, CancellationToken ct = default)
        {
            var data = new DeleteFilterRequest
            {
                Id = id,
            };

            var response = await HttpService.RequestAsync(ctPolly => Api.DeleteFilterAsync(data, ctPolly), ct);

            // Success needs both a passing check and an explicit Success flag of true in the
            // payload; a null Result counts as failure.
            return CheckResponse(response) && response?.Result?.Success == true;
        }

        public async Task<Galralio.Core.Models.Dto.Search.PhoneAdvertsModel> GetPhoneAdvertsAsync(
            string number, bool? isMobile, int? advertId = default, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetPhoneAdvertsAsync(number, isMobile, advertId, ctPolly), ct);
            // Null is returned only when the check fails and no error text came back; a failed
            // response that carries an error text is still wrapped in a PhoneAdvertsModel so the
            // message can reach the caller.
            return !CheckResponse(response, false) && string.IsNullOrWhiteSpace(response?.Error) ? null : new(response);
        }

        public async Task<Galralio.Core.Models.Dto.Search.CarModelDto[]> GetBlockedCarsAsync(CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetBlockedCarsAsync(ctPolly), ct);
            if (!CheckResponse(response, false))
            {
                return null;
            }

            // Each mapped car is marked with isBlocked true, since this list holds only blocked
            // cars.
            return response.Result?.Select(item => SearchMapper.Map(item, isBlocked: true)).ToArray();
        }

        public async Task<(Galralio.Core.Models.Dto.Search.AdvertUserCallModel, string, ErrorTypes?)> AdvertUserCall(
            int id, AdvertUserActionSourceEnum source, bool? force = default, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.AdvertUserCall(new(id, force, source), ctPolly), ct);
            // The model starts empty, so a failed check returns an empty, non-null model; a
            // passing check with a null Result returns null instead.
            var data = new Galralio.Core.Models.Dto.Search.AdvertUserCallModel();
            if (CheckResponse(response, false))
            {
                data = response.Result is { } item ? SearchMapper.Map(item) : null;
            }

            // The message and error type are returned whether the check passed or not.
            return (data, response.Result?.Message, response.ErrorType);
        }

        public async Task<bool> SaveReviewAsync(Galralio.Core.Models.Dto.ReviewDto review, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.SaveSearchReview(review, ctPolly), ct);

            return CheckResponse(response);
        }

        public async Task<Galralio.Core.Models.Dto.Search.CarModelDto[]> GetByUrlAsync(string url, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetByUrl(url, ctPolly), ct);

            // A failed check gives an empty array, not null.
            return !CheckResponse(response)
                ? Array.Empty<Galralio.Core.Models.Dto.Search.CarModelDto>()
                : response.Result?.Data?.Select(o => SearchMapper.Map(o)).VerifyToArray();
        }

        public async Task<bool> SaveCarCommentAsync(Galralio.Core.Models.Dto.ReviewDto review, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.SaveCarComment(review, ctPolly), ct);

            return CheckResponse(response);
        }

        public async Task<(Galralio.Core.Models.Dto.Advert.CarDetailDto, string, ErrorTypes?)> GetCarDetailAsync(
            long id, CancellationToken ct = default)
        {
            // Car details use a fixed five-minute timeout rather than the filter-based one.
            var response = await HttpService.RequestAsync(ctPolly => Api.GetCarDetailAsync(id, ctPolly), ct, TimeSpan.FromMinutes(5));

            Galralio.Core.Models.Dto.Advert.CarDetailDto data = null;
            if (CheckResponse(response, false))
            {
                data = response.Result is { } item ? SearchMapper.Map(item) : null;
                // An empty model is created when the payload is missing so the click-limit flag
                // below can always be set.
                data ??= new();
                // The flag is true when the error type is either TariffClickLimit or
                // VasClickLimit, even though the check passed.
                data.IsTariffClickLimit = response.ErrorType is ErrorTypes.TariffClickLimit or ErrorTypes.VasClickLimit;
            }

            // The server's own message is preferred, falling back to the transport error text;
            // data stays null when the check failed.
            return (data, response.Result?.Message ?? response.Error, response.ErrorType);
        }

        public async Task<ApiManagerResponse<string>> GetSellerProfileUrlAsync(
            long advertId,
            CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(
                ctPolly => Api.GetSellerProfileUrlAsync(advertId, ctPolly),
                ct);

            // No CheckResponse here; success and error handling are left to the explicit
            // conversion into ApiManagerResponse.
            return (ApiManagerResponse<string>)response;
        }

        public async Task<(SellerChatDeeplinkResponse, string, ErrorTypes?)> GetSellerChatDeeplink(
            long advertId,
            CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetSellerChatDeeplink(advertId, ctPolly), ct);

            // The raw result, error text and error type are passed through without CheckResponse.
            return (response.Result, response.Error, response.ErrorType);
        }

        public async Task<bool> SetViewFeed(SearchViewFeed? viewFeed, CancellationToken ct = default)
        {
            // A null viewFeed is sent as is in the request.
            var request = new ViewFeedRequest
            {
                ViewFeed = viewFeed,
            };

            var response = await HttpService.RequestAsync(ctPolly => Api.SetViewFeed(request, ctPolly), ct);

            return CheckResponse(response);
        }
        
        /// <summary>
        /// Gives slow multi-filter searches more time: the default timeout plus 21 seconds per
        /// filter, with a missing count treated as one filter.
        /// </summary>
        private TimeSpan? GetTimeoutFromFiltersCount(int? filtersCount)
        {
            const int secondsPerFilter = 21;
            // Example: filtersCount 3 gives DefaultTimeout plus 63 seconds, null gives
            // DefaultTimeout plus 21 seconds, and 0 gives DefaultTimeout alone.
            return HttpService.DefaultTimeout + TimeSpan.FromSeconds(secondsPerFilter * (filtersCount ?? 1));
        }
    }
}
