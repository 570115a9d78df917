using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Models.Dto.Filter;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.FilterModels;

namespace Galralio.Core.Managers.Filters
{
    /// <summary>
    /// Filter list, details, notifications, regions and recommendations. Ids are passed as int
    /// arrays for batch operations.
    /// </summary>
    public interface IFiltersManager
    {
        /// <summary>
        /// Настройки уведомлений по фильтрам
        /// </summary>
        /// <param name="model"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<BaseResponse> ConfigureFiltersNotificationsAsync(
            ConfigureFiltersNotificationsDto model,
            CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Список фильтров
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<FilterModelDto[]> GetFiltersAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Детали фильтра
        /// </summary>
        /// <param name="filterModel"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        Task<FilterDetailsModelDto> GetFilterDetailsAsync(FilterModelDto filterModel, CancellationToken ct = default);

        /// <summary>
        /// Получение базовой структуры фильтра
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<FilterModelDto> GetDefaultCurrentFilterAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Удаление фильтров
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<bool> DeleteFiltersAsync(int[] ids, CancellationToken cancellationToken = default);

        /// <summary>
        /// Обновление регионов у фильтров
        /// </summary>
        /// <param name="model"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<bool> UpdateRegionsForFiltersAsync(UpdateRegionForFiltersDto model, CancellationToken cancellationToken = default);

        /// <summary>
        /// Генерация имени фильтра по данным фильтра
        /// </summary>
        /// <param name="filterModel"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        Task<string> GenerateFilterNameAsync(FilterModelDto filterModel, CancellationToken ct = default);

        /// <summary>
        /// Сброс марок фильтра
        /// </summary>
        /// <param name="filterModel"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        Task<FilterModelDto> ResetFilterBrandsAsync(FilterModelDto filterModel, CancellationToken ct = default);

        /// <summary>
        /// Установить актуальные для фильтра
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        Task<bool> SetEnabledFiltersAsync(int[] ids, CancellationToken ct = default);

        /// <summary>
        /// Рекомендации по фильтру
        /// </summary>
        /// <param name="regionIds"></param>
        /// <param name="citiesIds"></param>
        /// <param name="marks"></param>
        /// <param name="markTypes"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        Task<FilterRecommendationResultDto> GetFilterRecommendations(int[] regionIds, int[] citiesIds, int[] marks, int[] markTypes, CancellationToken ct = default);
    }
}
