/*
 * Declares one asynchronous lookup from a VIN string to a VinInfoDto.
 */
using Galralio.Core.Models.Dto.Posting;

namespace Galralio.Core.Managers.Posting;

public interface IPostingManager
{
	Task<VinInfoDto> GetVinInfo(string vin, CancellationToken ct = default);
}
