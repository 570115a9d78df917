using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq.Expressions;
using Galralio.Core.Models.RestResponses.Common;

namespace Galralio.Core.Services.Gateway
{
    /// <summary>
    /// Reference data lookups for regions and cities.
    /// </summary>
    public interface ICommonGateway
    {
        /// <summary>
        /// Начать обновление кешированных данных о справочниках.
        /// </summary>
        void BeginRefreshCache();

        /// <summary>
        /// Получить список подходящих городов/нас.пунктов.
        /// </summary>
        /// <param name="regionId">Регион.</param>
        /// <param name="pattern">Начало названия города/нас.пункта.</param>
        /// <param name="take">Количество элементов.</param>
        /// <param name="isDorviraId">Использовать dorviraId</param>
        /// <param name="cancellationToken">Токен отмены операции.</param>
        Task<IEnumerable<CityItem>> GetRegionCitiesAsync(int regionId, string pattern = null, int take = 50, bool isDorviraId = false,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Получить список подходящих городов/нас.пунктов.
        /// </summary>
        /// <param name="regionIds">Регионы.</param>
        /// <param name="pattern">Начало названия города/нас.пункта.</param>
        /// <param name="take">Количество элементов.</param>
        /// <param name="isDorviraId">Использовать dorviraId</param>
        /// <param name="cancellationToken">Токен отмены операции.</param>
        Task<IEnumerable<CityItem>> GetRegionCitiesAsync(int[] regionIds, string pattern = null, int take = 50, bool isDorviraId = false,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Получить список подходящих городов/нас.пунктов.
        /// </summary>
        /// <param name="regionIds">Регионы.</param>
        /// <param name="order">Сортировка по.</param>
        /// <param name="isDescSort">Выполнять обратную сортировку.</param>
        /// <param name="pattern">Начало названия города/нас.пункта.</param>
        /// <param name="take">Количество элементов.</param>
        /// <param name="isDorviraId">Использовать dorviraId</param>
        /// <param name="cancellationToken">Токен отмены операции.</param>
        Task<IEnumerable<CityItem>> GetRegionCitiesAsync<TKey>(int[] regionIds, Expression<Func<CityItem, TKey>> order,
            bool isDescSort, string pattern = null,
            int take = 50, bool isDorviraId = false, CancellationToken cancellationToken = default);

        /// <summary>
        /// Получить список городов/нас.пунктов по id/galralioId
        /// </summary>
        /// <param name="cityIds">Id городов</param>
        /// <param name="isDorviraId">Использовать dorviraId</param>
        Task<IEnumerable<CityItem>> GetCitiesAsync(int[] cityIds, bool isDorviraId = false,
            CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Получить список подходящих регионов/областей
        /// </summary>
        Task<IEnumerable<RegionItem>> GetRegionsAsync(CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Regions sorted by order, in descending order when isDescSort is true.
        /// </summary>
        Task<IEnumerable<RegionItem>> GetRegionsAsync<TKey>(Func<RegionItem, TKey> order,
            bool isDescSort = false, CancellationToken cancellationToken = default);
    }
}
