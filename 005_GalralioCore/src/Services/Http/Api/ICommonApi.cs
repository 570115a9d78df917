using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Rest;
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.RestRequests;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Common;
using Galralio.Core.Models.RestResponses.FilterModels;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    /// <summary>
    /// Работа с Web-api общей информации
    /// </summary>
    [ControllerPath("/Common")]
    public interface ICommonApi
    {
        /// <summary>
        /// Получение справочной информации для фильтра
        /// </summary>
        /// <param name="data">Набор идентификаторов фильтров</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/GetFilterDictionary")]
        Task<FilterDictionaryModelDto> GetFilterDictionaryAsync(
            [Body(BodySerializationMethod.Serialized)] GetFilterDictionaryRequest data, CancellationToken ct);

        /// <summary>
        /// Получение Web-справочника с HTML кодом и данными регионов для формирования дерева для мобильного приложения
        /// </summary>
        /// <param name="hash">Хеш справочника, для контроля версии</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/GetRegionCatalog")]
        Task<RegionCatalog> GetRegionCatalogAsync(string hash, CancellationToken ct);

        /// <summary>
        /// Получение справочника моделей
        /// </summary>
        /// <param name="markId">Идентификатор марки</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/GetMarkModels")]
        Task<BaseModel[]> GetMarkModels(int markId, CancellationToken ct);

        /// <summary>
        /// Получение списка годов выпуска
        /// </summary>
        /// <param name="modelId">Идентификатор модели</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/GetModelYears")]
        Task<int[]> GetModelYears(int modelId, CancellationToken ct);

        /// <summary>
        /// Получение списка лет выпуска
        /// </summary>
        /// <param name="modelId">Идентификатор модели</param>
        /// <param name="markId">Идентификатор марки</param>
        /// <param name="generationId">Идентификатор поколения</param>
        /// <param name="yearMin">Минимальный год выпуска</param>
        /// <param name="yearMax">Максимальный год выпуска</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/GetYears")]
        Task<int[]> GetYears(int modelId, int markId, int? generationId, int? yearMin, int? yearMax,
            CancellationToken ct);

        /// <summary>
        /// Получение списка шильдиков модели
        /// </summary>
        /// <param name="modelId">Идентификатор модели</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/GetModelModifications")]
        Task<BaseModel[]> GetModelModifications(int modelId, CancellationToken ct);

        /// <summary>
        /// Получение списка поколений года выпуска
        /// </summary>
        /// <param name="year">Год выпуска</param>
        /// <param name="modelId">Идентификатор модели</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/GetYearGenerations")]
        Task<BaseModel[]> GetYearGenerations(int year, int modelId, CancellationToken ct);

        /// <summary>
        /// Получение списка кузовов, отфильтрованных по поколению и модели
        /// </summary>
        /// <param name="generationId">Идентификатор поколения</param>
        /// <param name="modelId">Идентификатор модели</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/GetBodyTypes")]
        Task<int[]> GetBodyTypes(int generationId, int modelId, CancellationToken ct);

        /// <summary>
        /// Получение списка объемов двигателей, отфильтрованных по поколению и модели
        /// </summary>
        /// <param name="generationId">Идентификатор поколения</param>
        /// <param name="modelId">Идентификатор модели</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/GetVolumes")]
        Task<decimal[]> GetVolumes(int generationId, int modelId, CancellationToken ct);

        /// <summary>
        /// Получение списка типов двигателей, отфильтрованных по поколению и модели
        /// </summary>
        /// <param name="generationId">Идентификатор поколения</param>
        /// <param name="modelId">Идентификатор модели</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/GetEngineTypes")]
        Task<int[]> GetEngineTypes(int generationId, int modelId, CancellationToken ct);

        /// <summary>
        /// Получение списка коробок передач, отфильтрованных по поколению и модели
        /// </summary>
        /// <param name="generationId">Идентификатор поколения</param>
        /// <param name="modelId">Идентификатор модели</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/GetTransmissions")]
        Task<int[]> GetTransmissions(int generationId, int modelId, CancellationToken ct);

        /// <summary>
        /// Получение ссылки на открытие объявления на сайте для открытия в браузере
        /// </summary>
        /// <param name="id">Идентификатор объявления</param>
        /// <param name="source">Источник действия пользователя, для аналитики</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/GetAdvertUrl")]
        Task<BaseResponse<string>> GetAdvertUrlAsync(int id, AdvertUserActionSourceEnum source, CancellationToken ct);

        /// <summary>
        /// Получить список комплектаций
        /// </summary>
        /// <param name="ct">Токен отмены</param>
        [Get("/Complectations")]
        Task<List<ComplectationItemModel>> GetComplectationItemsAsync(CancellationToken ct);

        /// <summary>
        /// Получение списка регионов
        /// </summary>
        /// <param name="ct">Токен отмены</param>
        [Get("/GetLocations")]
        Task<DictionaryItemModel[]> GetLocations(CancellationToken ct);

        /// <summary>
        /// Получение ресурсов
        /// </summary>
        /// <param name="data">запрос</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/GetResources")]
        Task<object> GetResources(string[] data, CancellationToken ct);
    }
}
