/*
 * Declares IMyAccountApi under the /MyAccount controller path with a GetHeaderInfo route. The
 * token defaults, so callers may omit it.
 */
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Rest;
using Galralio.Core.Models.RestResponses.Account;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    [ControllerPath("/MyAccount")]
    public interface IMyAccountApi
    {
        [Get("/GetHeaderInfo")]
        Task<HeaderInfoModel> GetHeaderInfoAsync(CancellationToken ct = default);
    }
}
