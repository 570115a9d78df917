/*
 * Declares reading pre-publish models, changing region and reading region ids. Every parameter
 * other than the token is optional or nullable.
 */
using Galralio.Core.Models.RestResponses.Services;

namespace Galralio.Core.Managers.Services;

public interface IServicesManager
{
	Task<DorviraPrePublishModel[]> GetPrePublishListAsync(int? tariffId = default, bool all = false, int[] id = null, CancellationToken ct = default);
	Task<bool> ChangeRegionAsync(int? newRegionId, CancellationToken ct = default);
	Task<RegionIdModel[]> GetRegionsIdsAsync(int? duration = default, CancellationToken ct = default);
}
