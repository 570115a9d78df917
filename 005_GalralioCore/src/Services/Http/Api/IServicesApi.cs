/*
 * Refit contract for the DorviraPrePublish service routes, which list entries, change the region
 * and look up region ids.
 */
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Rest;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Services;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    [ControllerPath("/Services")]
    public interface IServicesApi
    {
        /// <summary>
        /// tariffId and all go in the query string, while the id array becomes the serialized body
        /// of the POST.
        /// </summary>
        [Post("/DorviraPrePublish/List")]
        Task<DorviraPrePublishModel[]> GetPrePublishListAsync(int? tariffId, bool all, [Body(BodySerializationMethod.Serialized)] int[] id, CancellationToken ct);

        [Put("/DorviraPrePublish/ChangeRegion")]
        Task<BaseResponse> ChangeRegionAsync(int? newRegionId, CancellationToken ct);
        
        [Get("/DorviraPrePublish/Regions")]
        Task<RegionIdModel[]> GetRegionsIdsAsync(int? duration, CancellationToken ct);
    }
}
