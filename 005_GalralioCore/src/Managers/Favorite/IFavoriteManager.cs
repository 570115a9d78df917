using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Models.Dto.Favorite;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestResponses;

namespace Galralio.Core.Managers.Favorite
{
    /// <summary>
    /// Избранное
    /// </summary>
    public interface IFavoriteManager
    {
        /// <summary>
        /// Добавление объявления в избранное по идентификатору
        /// </summary>
        /// <param name="id"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        Task<BaseResponse<AdvertFavoriteModelDto>> AddToFavoriteAsync(long id, CancellationToken ct = default);

        /// <summary>
        /// Удаление объявления из избранного по идентификатору
        /// </summary>
        /// <param name="favoriteId"></param>
        /// <param name="advertId"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        Task<bool?> RemoveFromFavoriteAsync(int favoriteId, int advertId, CancellationToken ct = default);

        /// <summary>
        /// Получение избранных объявлений
        /// </summary>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <param name="filter"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        Task<GetFavoritesModel> GetFavoritesAsync(long skip, int take, FavoriteFilterDto filter, CancellationToken ct = default);

        /// <summary>
        /// Устанавливает статус избранного объявления
        /// </summary>
        /// <param name="id"></param>
        /// <param name="status"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        Task<bool?> SetFavoriteStatusAsync(long id, int? status, CancellationToken ct = default);

        /// <summary>
        /// Обработка действия над статусом
        /// </summary>
        /// <param name="favorite"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        Task<bool?> FavoriteStatusHandleAsync(FavoriteEditDto favorite, CancellationToken ct = default);

        /// <summary>
        /// Установка заметочки для объявления
        /// </summary>
        /// <param name="id"></param>
        /// <param name="note"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        Task<bool?> SetFavoriteNoteAsync(int id, string note, CancellationToken ct = default);

        /// <summary>
        /// Удаление избранных объявлений по фильтру
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        Task<bool> DeleteFavoritesAsync(FavoriteFilterDto filter, CancellationToken ct = default);

        /// <summary>
        /// This overload deletes an explicit set of cars instead of everything matching a filter.
        /// </summary>
        Task<bool> DeleteFavoritesAsync(CarModelDto[] data, CancellationToken ct = default);

        /// <summary>
        /// Список доступных значений статусов инициированная избранным
        /// </summary>
        /// <param name="ct"></param>
        /// <returns></returns>
        Task<DictionaryItemModelDto[]> GetFavoriteStatusesAsync(CancellationToken ct = default);
    }
}
