using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Rest;
using Galralio.Core.Models.RestResponses.Auction;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    /// <summary>
    /// Интерфейс для работы с аукционом
    /// </summary>
    [ControllerPath("/Auction")]
    public interface IAuctionApi
    {
        /// <summary>
        /// Получает список доступных пакетов обьявлений
        /// </summary>
        /// <param name="cancellationToken">Токен отмены</param>
        [Get("/GetPackages")]
        Task<PackagesResponse> GetPackagesAsync(CancellationToken cancellationToken);
    }
}
