/*
 * Declares a single call that sends a batch of clickstream event dictionaries and reports the
 * outcome as a bool.
 */
using System.Threading;
using System.Threading.Tasks;
using Dorvira.Clickstream.Client;

namespace Galralio.Core.Managers.Clickstream
{
    public interface IClickstreamManager
    {
        Task<bool> SendAsync(IClickstreamDictionary[] events, CancellationToken cancellationToken = default);
    }
}
