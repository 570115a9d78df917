/*
 * Platform hook that runs an update check against an IMinAppVersion.
 */
using System.Threading.Tasks;
using Galralio.Core.Models;

namespace Galralio.Core.Services.Platform
{
	public interface IAppVersionService
	{
		Task CheckAndRequestUpdateAsync(IMinAppVersion minAppVersion);
	}
}
