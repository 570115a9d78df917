/*
 * Declares one call that fetches configurator info, with an optional nullable duration that
 * defaults to null.
 */
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Models.RestResponses;

namespace Galralio.Core.Managers.DorviraPrePublish
{
    public interface IDorviraPrePublishManager
    {
        Task<ConfiguratorInfoResponse> GetConfiguratorInfoAsync(int? duration = null, CancellationToken ct = default);
    }
}
