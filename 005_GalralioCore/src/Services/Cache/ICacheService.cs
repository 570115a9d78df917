using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Dorvira.Clickstream.Client;
using Galralio.Core.Models.RestResponses.Common;

namespace Galralio.Core.Services.Cache
{
    /// <summary>
    /// Local cache for the region catalog, clickstream events and HTTP responses.
    /// </summary>
    public interface ICacheService
    {
        /// <summary>
        /// Получает хэш из кэша, не делает запросов
        /// </summary>
        Task<string> GetRegionCatalogHashAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Заменить кэш регионов новым
        /// </summary>
        Task ReplaceAsync(RegionCatalog regionCatalog, CancellationToken cancellationToken = default);

        /// <summary>
        /// Возвращает список городов по id регионов
        /// </summary>
        Task<IEnumerable<CityItem>> GetCityItemsAsync<TKey>(int[] regionIds, string pattern = null, int take = 50, Expression<Func<CityItem, TKey>> order = null, bool isDescSort = false, bool isDorviraId = false, CancellationToken cancellationToken = default);

        /// <summary>
        /// Получение городов из каталога по id регионов
        /// </summary>
        IEnumerable<CityItem> GetCitiesFromCatalog(RegionCatalog catalog, int[] regionIds, bool isDorviraId = false);

        /// <summary>
        /// Возвращает регионы из кэша
        /// </summary>
        Task<IEnumerable<RegionItem>> GetRegionItemsAsync(CancellationToken cancellationToken = default);


        /// <summary>
        /// Получение списка регионов из каталога
        /// </summary>
        IEnumerable<RegionItem> GetRegionsFromCatalog(RegionCatalog catalog);

        /// <summary>
        /// Получить список городов по id/galralioId
        /// </summary>
        Task<IEnumerable<CityItem>> GetCityItemsByIdAsync(int[] cityIds, bool isDorviraId = false,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Получить список городов по id/galralioId
        /// </summary>
        IEnumerable<CityItem> GetCitiesFromCatalogById(RegionCatalog regionCache, int[] cityIds, bool isDorviraId = false);

        /// <summary>
        /// Добавление события clickstream в кэш
        /// </summary>
        void Add(IClickstreamDictionary value);

        /// <summary>
        /// Получение n старейших событий clickstream из кэша
        /// </summary>
        IEnumerable<IClickstreamDictionary> GetOldestClickstreamEvents(int count);

        /// <summary>
        /// Удаление события clickstream из кэша
        /// </summary>
        void Remove(IEnumerable<IClickstreamDictionary> clickstreamEvents);

        /// <summary>
        /// Получить количество событий clickstream
        /// </summary>
        int GetClickstreamEventsCount();

        /// <summary>
        /// Проверяет может ли запрос быть закэширован
        /// </summary>
        bool IsResponseCacheable(HttpRequestMessage request);

        /// <summary>
        /// Пробует достать из кэша Response с контентом запроса.
        /// </summary>
        Task<HttpResponseMessage> GetHttpResponseAsync(string url, CancellationToken cancellationToken = default);

        /// <summary>
        /// Добавляет в кэш Response с контентом запроса.
        /// </summary>
        Task SetHttpResponseAsync(string url, HttpResponseMessage message, CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Очистить HTTP кэш
        /// </summary>
        void ClearHttp();
        
        /// <summary>
        /// Очистить весь кэш
        /// </summary>
        void ClearCache();
    }
}
