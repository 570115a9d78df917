/*
 * Looks up vehicle information by VIN through IPostingApi using the default retry policy and maps
 * the result to a VinInfoDto.
 */
using Galralio.Core.Enums;
using Galralio.Core.Mappers;
using Galralio.Core.Models.Dto.Posting;
using Galralio.Core.Services.Http.Api;
using System.Threading;
using System.Threading.Tasks;

namespace Galralio.Core.Managers.Posting;

public class PostingManager : BaseManager<IPostingApi>, IPostingManager
{
    public PostingManager(IPostingApi api) : base(api)
    {
    }

    public async Task<VinInfoDto> GetVinInfo(string vin, CancellationToken ct = default)
    {
        var response = await HttpService.RequestAsync(ctPolly => Api.GetVinInfo(vin, ctPolly), ct, retryPolicy: RetryPolicyTypes.DefaultRetry);
        // Null when the check fails or when the response carries no Result.
        return CheckResponse(response, true) ? response.Result?.Map() : null;
    }
}
