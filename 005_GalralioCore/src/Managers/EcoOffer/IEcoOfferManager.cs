/*
 * Declares one call that sends a long id and returns a bool result.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Galralio.Core.Managers.EcoOffer
{
    public interface IEcoOfferManager
    {
        Task<bool> SetDorviraId(long dorviraId, CancellationToken cancellationToken = default);
    }
}
