/*
 * Wraps each vehicle-check endpoint of the injected API in HttpService.RequestAsync and reduces
 * the raw response to a DTO, a view model, a flag or a tuple. Every public call follows the same
 * path: build the request, send it through RequestAsync with the caller's token, pass the result
 * to CheckResponse, then map the payload. When CheckResponse rejects a response, each method
 * returns its own fallback: null, false, an empty string or a new ReviewDto. Api, HttpService and
 * CheckResponse come from BaseManager, which this class shares with the other managers.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Mappers;
using Galralio.Core.Models.Dto;
using Galralio.Core.Models.Dto.Check;
using Galralio.Core.Models.RestRequests.Check;
using Galralio.Core.Models.RestResponses.Check;
using Galralio.Core.Services.Http.Api;
using Galralio.Core.ViewModels.Checks.Advert;
using Refit;

namespace Galralio.Core.Managers.Check
{
    public class CheckManager : BaseManager<ICheckApi>, ICheckManager
    {
        public CheckManager(ICheckApi api) : base(api)
        {
        }

        /// <summary>
        /// Returns (null, null) when the response is rejected. A rejected response and an accepted
        /// response with no Result both give a null id, so callers cannot tell them apart.
        /// </summary>
        public async Task<(int? checkId, CheckCommonDto payload)> CheckCarHistoryAsync(string vinOrCarNumber, bool force, CancellationToken ct = default)
        {
            var result = await HttpService.RequestAsync(
                async ctPolly => await Api.CheckCarHistoryAsync(new CheckCarHistoryRequest(vinOrCarNumber, force), ctPolly), ct);

            return !CheckResponse(result) ? (null, null) : (result.Result?.Id, result.Result?.LastCheck?.Map());
        }
             
        public async Task<(bool isSuccess, CheckCommonDto payload)> CheckAvtocodAsync(string vinOrCarNumber, bool force, CancellationToken ct = default)
        {
            var result = await HttpService.RequestAsync(
                async ctPolly => await Api.AvtocodCheckAsync(new AvtocodCheckRequest(vinOrCarNumber, force), ctPolly), ct);

            // The flag is true only when the server's Success is exactly true, so a null Success
            // counts as failure even if LastCheck holds data.
            return !CheckResponse(result) ? (false, null) : (result.Result?.Success == true, result.Result?.Data?.LastCheck?.Map());
        }

        /// <summary>
        /// Because checkTypes follows the optional token, a caller passing types must either supply
        /// ct positionally first or name checkTypes.
        /// </summary>
        public async Task<CheckCommonDto[]> GetAllHistoryAsync(CancellationToken ct = default, params ChecksType[] checkTypes)
        {
            var result = await HttpService.RequestAsync(
                async ctPolly => await Api.GetAllHistoryAsync(checkTypes, ctPolly), ct);
            
            // A rejected response gives null, not an empty array, so callers must handle null.
            return !CheckResponse(result) ? null : result.Result?.Select(Mappers.CheckMapper.Map).VerifyToArray();
        }

        public async Task<AdvertResultItemViewModel[]> GetHistoryChecksAsync(CancellationToken ct = default, params ChecksType[] checkTypes)
        {
            var result = await HttpService.RequestAsync(
                async ctPolly => await Api.GetHistoryChecksAsync(checkTypes, ctPolly), ct);

            return !CheckResponse(result) ? null : result.Result;
        }

        public async Task<AutotekaHistoryItemDto> AutotekaReportResultAsync(int id, string share = null, CancellationToken ct = default)
        {
            var result = await HttpService.RequestAsync(
                async ctPolly => string.IsNullOrWhiteSpace(share)
                    ? await Api.AutotekaReportResultAsync(id, ctPolly)
                    : await Api.AutotekaReportResultAsync(id,  share, ctPolly), ct);
            
            return !CheckResponse(result) ? null : result.Result?.Map();
        }

        public async Task<(AutotekaFeedDto, bool isPublication)> GetAutotekaFeedShortInfoAsync(int id, CancellationToken ct = default)
        {
            var result = await HttpService.RequestAsync(async ctPolly => await Api.GetAutotekaFeedShortInfoAsync(id, ctPolly), ct);

            // The flag is true whenever the response is accepted, even if Result is null and the
            // DTO is therefore null.
            return !CheckResponse(result) ? (default, false) : (result.Result?.Map(), true);
        }

        public async Task<AutotekaHistoryItemDto> AutotekaReportAsync(AutotekaCheckRequest request, CancellationToken ct = default)
        {
            var result = await HttpService.RequestAsync(
                async ctPolly => await Api.AutotekaReportAsync(request, ctPolly), ct, null, RetryPolicyTypes.NoRetry);

            return CheckResponse(result) ? result.Result?.Map() : null;
        }

        public Task<(AutotekaPreviewDto payload, bool isSuccess)> AutotekaPreviewAsync(string number, AutotekaCheckType autotekaCheckType = AutotekaCheckType.Lite, CancellationToken ct = default)
        {
            // The request-typed argument binds to the private overload below, and user
            // notification is always off for lookups by number.
            return AutotekaPreviewAsync(new AutotekaCheckRequest(number, CheckMapper.Map(autotekaCheckType)), false, ct: ct);
        }

        public Task<(AutotekaPreviewDto payload, bool isSuccess)> AutotekaPreviewAsync(int feedId, AutotekaCheckType autotekaCheckType = AutotekaCheckType.Lite,
            bool notifyUser = true, CancellationToken ct = default)
        {
            // Same path as the number overload, but the caller decides whether CheckResponse
            // notifies the user, and it does by default.
            return AutotekaPreviewAsync(new AutotekaCheckRequest(feedId, CheckMapper.Map(autotekaCheckType)), notifyUser, ct: ct);
        }

        public async Task<(AutotekaPreviewDto payload, bool isSuccess)> AutotekaFeedPreviewAsync(int feedId, AutotekaCheckType autotekaCheckType = AutotekaCheckType.Lite, CancellationToken ct = default)
        {
            var result = await HttpService.RequestAsync(
                async ctPolly => await Api.AutotekaFeedPreviewAsync(new AutotekaCheckRequest(feedId, CheckMapper.Map(autotekaCheckType)), ctPolly), ct);

            // Passes false for notification. Unlike the preview overloads, success here also
            // requires a non-null Result, so a true flag always comes with a mapped DTO.
            return CheckResponse(result, false) && result?.Result != null ? (result.Result.Map(), true) : (default, false);
        }

        public async Task<AutotekaStartPageDto> AutotekaStartPageAsync(CancellationToken ct = default)
        {
            var result = await HttpService.RequestAsync(async ctPolly => await Api.AutotekaStartPageAsync(ctPolly), ct);

            return !CheckResponse(result) ? null : result.Result?.Map();
        }

        public async Task<string> ShareAutotekaAsync(int checkId, CancellationToken ct = default)
        {
            var result = await HttpService.RequestAsync(async ctPolly => await Api.ShareAutotekaAsync(checkId, ctPolly), ct);

            // A rejected response and a null body both collapse to string.Empty, never null.
            return !CheckResponse(result) ? string.Empty : result.Result ?? string.Empty;
        }

        public async Task<ReviewDto> GetReviewAsync(int checkId, CancellationToken ct = default)
        {
            var result = await HttpService.RequestAsync(async ctPolly => await Api.GetReview(checkId, ctPolly), ct);

            // Callers always get an instance: a new empty ReviewDto stands in for both a rejected
            // response and a missing body.
            return !CheckResponse(result) ? new ReviewDto() : result.Result ?? new ReviewDto();
        }

        public async Task<bool> SaveReviewAsync(ReviewDto review, CancellationToken ct = default)
        {
            var result = await HttpService.RequestAsync(async ctPolly => await Api.SaveReview(review, ctPolly), ct);

            return CheckResponse(result);
        }

        /// <summary>
        /// Shared body of both public AutotekaPreviewAsync overloads. needUserNotify and
        /// errorAction go straight to CheckResponse. The public overloads never pass errorAction,
        /// so it stays null.
        /// </summary>
        private async Task<(AutotekaPreviewDto Info, bool Success)> AutotekaPreviewAsync(AutotekaCheckRequest request,
            bool needUserNotify = true, Action<int, string> errorAction = null, CancellationToken ct = default)
        {
            var result = await HttpService.RequestAsync(
                async ctPolly => await Api.AutotekaPreviewAsync(request, ctPolly), ct);

            return CheckResponse(result, needUserNotify, errorAction) ? (result.Result?.Map(), true) : (default, false);
        }
    }
}
