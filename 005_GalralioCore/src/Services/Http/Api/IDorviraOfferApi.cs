using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Rest;
using Galralio.Core.Models.Dto.EcoOffer;
using Galralio.Core.Models.RestResponses;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    /// <summary>
    /// Every method path below is appended to this controller prefix, so renaming it moves every
    /// endpoint in the interface.
    /// </summary>
    [ControllerPath("/DorviraOffer")]
    public interface IDorviraOfferApi
    {
        /// <summary>
        /// The plain Body attribute uses Refit's default content serialization for SetDorviraIdDto.
        /// Errors can arrive either as an error status or inside the returned BaseResponse.
        /// </summary>
        [Post("/SetDorviraId")]
        Task<BaseResponse> SetDorviraId([Body] SetDorviraIdDto data, CancellationToken ct);
    }
}
