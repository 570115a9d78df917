/*
 * Declares the Refit client for training applications. It reads the reseller school settings and
 * submits an application.
 */
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Rest;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Account;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    /// <summary>
    /// Работа с методами заявлений на обучения ТГ
    /// </summary>
    [ControllerPath("/ResellerSchool")]
    public interface IResellerSchoolApi
    {
        [Get("/Settings")]
        Task<ResellerSchoolSettings> GetResellerSchoolSettingsAsync(CancellationToken ct);

        /// <summary>
        /// No payload is sent: the POST carries only the cancellation token, and the server answers
        /// with a BaseResponse.
        /// </summary>
        [Post("/SendApplication")]
        Task<BaseResponse> SendApplicationAsync(CancellationToken ct);
    }
}
