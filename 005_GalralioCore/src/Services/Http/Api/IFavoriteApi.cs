using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Rest;
using Galralio.Core.Models.Dto.Favorite;
using Galralio.Core.Models.RestRequests.Favorite;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.FilterModels;
using Galralio.Core.Models.RestResponses.Favorite;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    /// <summary>
    /// Работа с api понравившихся
    /// </summary>
    [ControllerPath("/Favorite")]
    public interface IFavoriteApi
    {
        /// <summary>
        /// Добавление объявления в список понравившихся
        /// </summary>
        /// <param name="data">Данные для добавления</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/AddFavorite")]
        Task<BaseResponse<AdvertFavoriteModel>> AddFavorite([Body(BodySerializationMethod.Serialized)] AddFavoriteRequest data,
            CancellationToken ct);

        /// <summary>
        /// Удаление объявления из списка понравившихся
        /// </summary>
        /// <param name="data">Данные для удаления</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/DeleteFavorite")]
        Task<object> DeleteFavorite([Body(BodySerializationMethod.Serialized)] DeleteFavoriteRequest data,
            CancellationToken ct);

        /// <summary>
        /// Удаление нескольких объявлений из списка понравившихся
        /// </summary>
        /// <param name="data">Данные для удаления</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/DeleteFavorites")]
        Task DeleteFavorites([Body] DeleteFavoritesRequest data=null, CancellationToken ct=default);

        /// <summary>
        /// Получить понравившееся
        /// </summary>
        /// <param name="data">Параметры выборки</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/GetFavorites")]
        Task<GetFavoritesResponse> GetFavorites([Body(BodySerializationMethod.Serialized)] GetFavoritesRequest data,
            CancellationToken ct);

        /// <summary>
        /// Изменение статуса объявления
        /// </summary>
        /// <param name="data">Новый статус </param>
        /// <param name="ct">Токен отмены</param>
        [Post("/SetFavoriteStatus")]
        Task<object> SetFavoriteStatus([Body(BodySerializationMethod.Serialized)] SetFavoriteStatusRequest data,
            CancellationToken ct);

        /// <summary>
        /// Изменение статуса объявления
        /// </summary>
        /// <param name="data">Новый статус </param>
        /// <param name="ct">Токен отмены</param>
        [Post("/FavoriteStatusHandle")]
        Task<object> FavoriteStatusHandle([Body(BodySerializationMethod.Serialized)] FavoriteEditDto data,
            CancellationToken ct);

        /// <summary>
        /// Установка комментария к объявлению в понравившихся
        /// </summary>
        /// <param name="data">Данные (КОмментарий, Идентификатор объявления)</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/SetFavoriteNote")]
        Task<BaseResponse> SetFavoriteNote([Body(BodySerializationMethod.Serialized)] SetFavoriteCommentRequest data,
            CancellationToken ct);

        /// <summary>
        /// Получение статусов избранных
        /// </summary>
        /// <param name="ct">Токен отмены</param>
        [Get("/FavoriteStatuses")]
        Task<DictionaryItemModel[]> GetFavoriteStatuses(CancellationToken ct);
    }
}
