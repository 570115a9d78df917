using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Models.RestResponses.Auction;

namespace Galralio.Core.Managers.Auction
{
    /// <summary>
    /// Exposes a single call that lists purchasable packages.
    /// </summary>
    public interface IAuctionManager
    {
        /// <summary>
        /// Возвращает список доступных пакетов
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns>Список пакетов для покупки</returns>
        Task<PackagesResponse> GetPackagesAsync(CancellationToken cancellationToken = default);
    }
}
