/*
 * Refit contract for two settings POST calls, each returning a BaseResponse.
 */
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Rest;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.RestResponses;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    [ControllerPath("/Settings")]
    public interface ISettingsApi
    {
        [Post("/SaveMyProfile")]
        Task<BaseResponse> SaveMyProfileAsync([Body(BodySerializationMethod.Serialized)] MyProfileDto data, CancellationToken ct);
    
        /// <summary>
        /// The string is serialized like any other body object, so it is sent as a JSON string
        /// value rather than as raw text.
        /// </summary>
        [Post("/AddLearningComment")]
        Task<BaseResponse> AddLearningCommentAsync([Body(BodySerializationMethod.Serialized)] string data, CancellationToken ct);
    }
}
