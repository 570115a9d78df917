/*
 * Declares the Refit client that looks up vehicle information by a VIN string. The VIN is sent as
 * a query parameter on a GET.
 */
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Rest;
using Galralio.Core.Models.RestResponses.Posting;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    [ControllerPath("/Posting")]
    public interface IPostingApi
    {
        [Get("/GetVinInfo")]
        Task<VinInfoModel> GetVinInfo(string vin, CancellationToken ct);
    }
}
