using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Rest;
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto;
using Galralio.Core.Models.RestRequests.Check;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Check;
using Galralio.Core.ViewModels.Checks.Advert;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    /// <summary>
    /// Работа с проверками
    /// </summary>
    [ControllerPath("/Check")]
    public interface ICheckApi
    {
        /// <summary>
        /// Запрос на проверку автомобиля полного пакета
        /// </summary>
        /// <param name="data">Данные для проверки</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/CheckCarHistory")]
        Task<GalralioCheckResponse> CheckCarHistoryAsync([Body] CheckCarHistoryRequest data, CancellationToken ct);

        /// <summary>
        /// Проверка Avtocod
        /// </summary>
        /// <param name="data">Данные для проверки</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/AvtocodCheck")]
        Task<BaseResponse<AvtocodCheckModel>> AvtocodCheckAsync([Query] AvtocodCheckRequest data, CancellationToken ct);

        /// <summary>
        /// Получение истории проверок
        /// </summary>
        /// <param name="checkTypes">Типы проверок к выборке</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/GetAllHistory")]
        Task<CheckCommonModel[]> GetAllHistoryAsync(
            [Query(CollectionFormat.Multi, Format = "d")] IEnumerable<ChecksType> checkTypes,
            CancellationToken ct);

        /// <summary>
        /// Получение набора проверок
        /// </summary>
        /// <param name="checkTypes">Типы проверок к выборке</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/GetHistoryChecks")]
        Task<AdvertResultItemViewModel[]> GetHistoryChecksAsync(
            [Query(CollectionFormat.Multi, Format = "d")] IEnumerable<ChecksType> checkTypes,
            CancellationToken ct);

        /// <summary>
        /// Получение результата запрашиваемого отчета автотеки
        /// </summary>
        /// <param name="id">Идентификатор проверки</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/AutotekaReportResult/{id}")]
        Task<AutotekaHistoryModelItem> AutotekaReportResultAsync(int id, CancellationToken ct);

        /// <summary>
        /// Получение проверенного отчета автотеки
        /// </summary>
        /// <param name="id">Идентификатор проверки</param>
        /// <param name="share">Признак расшаренной проверки</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/AutotekaReportResult/{id}/{share}")]
        Task<AutotekaHistoryModelItem> AutotekaReportResultAsync(int id, string share, CancellationToken ct);

        /// <summary>
        /// Проверка из-под объявления
        /// </summary>
        /// <param name="data">Данные проверки</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/AutotekaReport")]
        Task<AutotekaHistoryModelItem> AutotekaReportAsync([Body] AutotekaCheckRequest data, CancellationToken ct);

        /// <summary>
        /// Предпросмотр результата проверки
        /// </summary>
        /// <param name="data">Данные проверки</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/AutotekaPreview")]
        Task<AutotekaPreviewResponse> AutotekaPreviewAsync([Body] AutotekaCheckRequest data, CancellationToken ct);

        /// <summary>
        /// Предпросмотр результата проверки с сохраняемым результатом
        /// </summary>
        /// <param name="data">Данные проверки</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/AutotekaFeedPreview")]
        Task<AutotekaPreviewResponse> AutotekaFeedPreviewAsync([Body] AutotekaCheckRequest data, CancellationToken ct);

        /// <summary>
        /// Получение информации для датаграммы проверки
        /// </summary>
        /// <param name="advertCarId">Идентификатор объявления</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/GetAutotekaFeedShortInfo")]
        Task<GetAutotekaFeedResponse> GetAutotekaFeedShortInfoAsync(int advertCarId, CancellationToken ct);

        /// <summary>
        /// Возвращает данные для страницы оплаты проверки Авто по гос-номеру
        /// </summary>
        /// <param name="ct">Токен отмены</param>
        [Get("/StartPageAutoteka")]
        Task<AutotekaStartPageModel> AutotekaStartPageAsync(CancellationToken ct);

        /// <summary>
        /// Получение расшаренной ссылки
        /// </summary>
        /// <param name="ct">Токен отмены</param>
        [Get("/ShareAutoteka/{id}")]
        Task<string> ShareAutotekaAsync(int id, CancellationToken ct);

        /// <summary>
        /// Возвращает отзыв о авто
        /// </summary>
        /// <param name="id">Идентификатор проверки</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/GetReview")]
        Task<ReviewDto> GetReview(int id, CancellationToken ct);

        /// <summary>
        /// Сохраняет отзыв о авто
        /// </summary>
        /// <param name="review">Отзыв</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/SaveReview")]
        Task SaveReview([Body] ReviewDto review, CancellationToken ct);
    }
}
