/*
 * Declares the Refit client for recommended adverts. It gets a list of recommended cars and
 * reports recommendations as shown through a serialized request body.
 */
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Rest;
using Galralio.Core.Models.RestRequests.Recommender;
using Galralio.Core.Models.RestResponses;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    /// <summary>
    /// Рекомендованные объявления
    /// </summary>
    [ControllerPath("/Recommender")]
    public interface IRecommenderApi
    {
        [Get("/List")]
        Task<CarModel[]> GetList(CancellationToken ct);

        /// <summary>
        /// With BodySerializationMethod.Serialized, the request object is written using the
        /// client's configured content serializer.
        /// </summary>
        [Post("/Shown")]
        Task<BaseResponse> SetShown([Body(BodySerializationMethod.Serialized)] ShownRequest data, CancellationToken ct);
    }
}
