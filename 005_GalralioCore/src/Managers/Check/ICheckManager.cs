/*
 * Declares vehicle check operations keyed by a VIN-or-number string, a check id or a feed id. They
 * start checks, read history, fetch report previews and results, share a report, and read or save
 * a review. Several calls return a tuple that pairs a payload with a success flag or an id, so the
 * payload should be read together with that flag.
 */
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Check;
using Galralio.Core.Models.RestRequests.Check;
using Galralio.Core.Models.Dto;
using Galralio.Core.ViewModels.Checks.Advert;

namespace Galralio.Core.Managers.Check
{
    public interface ICheckManager
    {
        /// <summary>
        /// Returns a nullable checkId beside the payload. force is a required bool with no default.
        /// </summary>
        Task<(int? checkId, CheckCommonDto payload)> CheckCarHistoryAsync(string vinOrCarNumber, bool force,
            CancellationToken ct = default);

        /// <summary>
        /// The tuple here is (isSuccess, payload), the reverse of the preview methods, which return
        /// (payload, isSuccess).
        /// </summary>
        Task<(bool isSuccess, CheckCommonDto payload)> CheckAvtocodAsync(string vinOrCarNumber, bool force,
            CancellationToken ct = default);

        /// <summary>
        /// checkTypes is a params array after the optional token, so
        /// GetAllHistoryAsync(ChecksType.X) does not compile. Callers pass a token first (default
        /// works) or name checkTypes, and omitting the types gives an empty array.
        /// </summary>
        Task<CheckCommonDto[]> GetAllHistoryAsync(CancellationToken ct = default, params ChecksType[] checkTypes);

        /// <summary>
        /// Has the same params-after-token shape as GetAllHistoryAsync, but returns view models
        /// instead of DTOs.
        /// </summary>
        Task<AdvertResultItemViewModel[]> GetHistoryChecksAsync(CancellationToken ct = default, params ChecksType[] checkTypes);


        /// <summary>
        /// Получает результат проверки в формате Autoteka если она уже была произведена
        /// </summary>
        /// <param name="id"></param>
        /// <param name="share"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        Task<AutotekaHistoryItemDto> AutotekaReportResultAsync(int id, string share = null, CancellationToken ct = default);
        
        Task<AutotekaHistoryItemDto> AutotekaReportAsync(AutotekaCheckRequest request, CancellationToken ct = default);
            
        /// <summary>
        /// The string overload of the preview takes a number. Both overloads default the check type
        /// to Lite.
        /// </summary>
        Task<(AutotekaPreviewDto payload, bool isSuccess)> AutotekaPreviewAsync(string number,
            AutotekaCheckType autotekaCheckType = AutotekaCheckType.Lite,
            CancellationToken ct = default);

        /// <summary>
        /// The int overload takes a feedId and adds notifyUser, which defaults to true.
        /// </summary>
        Task<(AutotekaPreviewDto payload, bool isSuccess)> AutotekaPreviewAsync(int feedId,
            AutotekaCheckType autotekaCheckType = AutotekaCheckType.Lite, bool notifyUser = true,
            CancellationToken ct = default);

        /// <summary>
        /// Takes the same int feedId as the second preview overload, but has no notifyUser
        /// parameter.
        /// </summary>
        Task<(AutotekaPreviewDto payload, bool isSuccess)> AutotekaFeedPreviewAsync(int feedId,
            AutotekaCheckType autotekaCheckType = AutotekaCheckType.Lite,
            CancellationToken ct = default);

        Task<AutotekaStartPageDto> AutotekaStartPageAsync(CancellationToken ct = default);

        Task<string> ShareAutotekaAsync(int checkId, CancellationToken ct = default);

        Task<ReviewDto> GetReviewAsync(int checkId, CancellationToken ct = default);

        Task<bool> SaveReviewAsync(ReviewDto review, CancellationToken ct = default);

        /// <summary>
        /// The first tuple element is unnamed, so callers read it as Item1.
        /// </summary>
        Task<(AutotekaFeedDto, bool isPublication)> GetAutotekaFeedShortInfoAsync(int id, CancellationToken ct = default);
    }
}
