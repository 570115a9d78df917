/*
 * Declares IMyAccountApi's header-info call against the full /api/v1/my-account/header-info path.
 */
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Models.RestResponses.Account;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    public interface IMyAccountApi
    {
        [Get("/api/v1/my-account/header-info")]
        Task<HeaderInfoModel> GetHeaderInfoAsync(CancellationToken ct);
    }
}
