using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Rest;
using Galralio.Core.Models.Dto.Filter;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestRequests.Favorite;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.FilterModels;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    /// <summary>
    /// Работа с api фильтров
    /// </summary>
    [ControllerPath("/Filter")]
    public interface IFilterApi
    {
        /// <summary>
        /// Изменение фильтра
        /// </summary>
        /// <param name="data">Настройки уведомлений</param>
        /// <param name="cancellationToken">Токен отмены</param>
        [Post("/SetFilterNotifications")]
        Task<BaseResponse> ConfigureFiltersNotificationsAsync(
            [Body(BodySerializationMethod.Serialized)] ConfigureFiltersNotificationsDto data,
            CancellationToken cancellationToken);

        /// <summary>
        /// Получение списка моих фильтров
        /// </summary>
        /// <param name="ct">Токен отмены</param>
        [Get("/GetMyFilters")]
        Task<FilterModelDto[]> GetFiltersAsync(CancellationToken ct);

        /// <summary>
        /// Получение детальной информации по фильтру
        /// </summary>
        /// <param name="filterModel">Модель фильтра с идентификатором</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/GetFilterDetails")]
        Task<FilterDetailsModelDto> GetFilterDetailsAsync([Body(BodySerializationMethod.Serialized)] FilterModelDto filterModel, CancellationToken ct);

        /// <summary>
        /// Удаление списка фильтров
        /// </summary>
        /// <param name="data">Идентификаторы фильтров</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/DeleteFilters")]
        Task<BaseResponse<string>> DeleteFiltersAsync([Body(BodySerializationMethod.Serialized)] int[] data, CancellationToken ct);

        /// <summary>
        /// Обновление регионов для списка фильтров
        /// </summary>
        /// <param name="model">Модель обновления</param>
        /// <param name="cancellationToken">Токен отмены</param>
        [Post("/BulkSetFiltersLocation")]
        Task UpdateRegionsForFiltersAsync([Body(BodySerializationMethod.Serialized)] UpdateRegionForFiltersDto model, CancellationToken cancellationToken = default);

        /// <summary>
        /// Генерация имени для фильтра
        /// </summary>
        /// <param name="filterModel">Параметры фильтра</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/GenerateFilterName")]
        Task<BaseResponse<string>> GenerateFilterNameAsync([Body(BodySerializationMethod.Serialized)] FilterModelDto filterModel, CancellationToken ct);

        /// <summary>
        /// Удаление выбранных марок из всех фильтров
        /// </summary>
        /// <param name="filterModel">Модель фильтра</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/ResetFilterBrands")]
        Task<FilterModelDto> ResetFilterBrandsAsync([Body(BodySerializationMethod.Serialized)] FilterModelDto filterModel, CancellationToken ct);

        /// <summary>
        /// Установка фильтров активными
        /// </summary>
        /// <param name="data">Идентификаторы фильтров</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/SetEnabledFilters")]
        Task<BaseResponse> SetEnabledFiltersAsync([Body] int[] data, CancellationToken ct);

        /// <summary>
        /// Получение рекомендаций
        /// </summary>
        /// <param name="regionIds">Идентификаторы регионов</param>
        /// <param name="citiesIds">Идентификаторы городов</param>
        /// <param name="marks">Идентификаторы марок</param>
        /// <param name="markTypes">Типы марок</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/GetFilterRecommendations")]
        Task<FilterRecommendationResultDto> GetFilterRecommendationsAsync(
            [Query(CollectionFormat.Multi)] int[] regionIds,
            [Query(CollectionFormat.Multi)] int[] citiesIds,
            [Query(CollectionFormat.Multi)] int[] marks,
            [Query(CollectionFormat.Multi)] int[] markTypes,
            CancellationToken ct);
    }
}
