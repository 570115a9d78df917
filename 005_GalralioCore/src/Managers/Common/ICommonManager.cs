/*
 * Declares shared lookups for the client: filter dictionaries, the region catalog, the catalogs of
 * marks, models, years, generations and technical parameters, advert URLs, complectation items,
 * locations and resources. Most catalog methods narrow by numeric ids and return arrays of ints,
 * decimals or BaseDto items.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Http;
using Galralio.Core.Models.RestRequests;
using Galralio.Core.Models.RestResponses.Common;

namespace Galralio.Core.Managers.Common
{
    /// <summary>
    /// Базовые методы
    /// </summary>
    public interface ICommonManager
    {
        /// <summary>
        /// Получение последних заначений для всех справочников с сервиса
        /// </summary>
        /// <param name="data"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<FilterDictionaryModelDto> GetFilterDictionaryAsync(GetFilterDictionaryRequest data, CancellationToken cancellationToken = default);

        Task<RegionCatalog> GetRegionCatalogAsync(string hash, CancellationToken ct = default);

        /// <summary>
        /// GetMarkModels and the catalog methods below lack the Async suffix but still return Task,
        /// so they must be awaited.
        /// </summary>
        Task<BaseDto[]> GetMarkModels(int markId, CancellationToken ct = default);

        Task<int[]> GetModelYears(int modelId, CancellationToken ct = default);

        /// <summary>
        /// markId and modelId are required. generationId and the yearMin/yearMax bounds are
        /// nullable and default to null, so they can be left unset.
        /// </summary>
        Task<int[]> GetYears(int markId, int modelId, int? generationId = default,
            int? yearMin = default, int? yearMax = default, CancellationToken ct = default);

        Task<BaseDto[]> GetModelModifications(int modelId, CancellationToken ct = default);

        /// <summary>
        /// GetYearGenerations takes (year, modelId), and both are int, so swapped arguments compile
        /// without error.
        /// </summary>
        Task<BaseDto[]> GetYearGenerations(int year, int modelId, CancellationToken ct = default);

        /// <summary>
        /// GetBodyTypes, GetVolumes, GetEngineTypes and GetTransmissions share the order
        /// (generationId, modelId). Both are int, so a reversed call still compiles.
        /// </summary>
        Task<int[]> GetBodyTypes(int generationId, int modelId, CancellationToken ct = default);

        Task<decimal[]> GetVolumes(int generationId, int modelId, CancellationToken ct = default);

        Task<int[]> GetEngineTypes(int generationId, int modelId, CancellationToken ct = default);

        Task<int[]> GetTransmissions(int generationId, int modelId, CancellationToken ct = default);

        /// <summary>
        /// Failure is reported through errorMessage and a nullable ErrorTypes in the tuple, not
        /// through a bool.
        /// </summary>
        Task<(AdvertUrlDto payload, string errorMessage, ErrorTypes? errorType)> GetAdvertUrlAsync(int advertId, AdvertUserActionSourceEnum advertUserActionSource,
            CancellationToken ct = default);

        Task<IEnumerable<ComplectationItemsGroup>> GetComplectationItemsAsync(CancellationToken ct = default);

        Task<BaseDto[]> GetLocationsAsync(CancellationToken ct = default);

        /// <summary>
        /// Returns a plain object, so callers must cast the result to the shape they expect.
        /// </summary>
        Task<object> GetResourcesAsync(string[] data, CancellationToken ct = default);
    }
}
