/*
 * Fetches car models from IRecommenderApi as CarModelDto items and posts a set of ids back as
 * shown, both calls using DefaultRetry.
 */
using Galralio.Core.Enums;
using Galralio.Core.Mappers;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestRequests.Recommender;
using Galralio.Core.Services.Http.Api;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Galralio.Core.Managers.Recommender;

public class RecommenderManager : BaseManager<IRecommenderApi>, IRecommenderManager
{
    public RecommenderManager(IRecommenderApi api) : base(api)
    {
    }

    public async Task<CarModelDto[]> GetListAsync(CancellationToken ct = default)
    {
        var response = await HttpService.RequestAsync(ctPolly => Api.GetList(ctPolly), ct, retryPolicy:RetryPolicyTypes.DefaultRetry);
        // Each item goes through SearchMapper.Map with false as its second argument. A failed
        // check or a null Result yields null, not an empty array.
        return CheckResponse(response, true) ? response?.Result?.Select(item => SearchMapper.Map(item, false)).ToArray() : null;
    }

    /// <summary>
    /// The ids are wrapped in a ShownRequest, and the method returns the CheckResponse verdict.
    /// </summary>
    public async Task<bool> SetShownAsync(int[] ids, CancellationToken ct = default)
        => CheckResponse(await HttpService.RequestAsync(ctPolly => Api.SetShown(new ShownRequest { Ids = ids }, ctPolly), ct, retryPolicy: RetryPolicyTypes.DefaultRetry), true);
}
