using System.Threading;
using System.Threading.Tasks;
using Dorvira.Clickstream.Client;
using Galralio.Core.Common.Rest;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    /// <summary>
    /// Интерфейс для работы с кликстримом
    /// </summary>
    [ControllerPath("/clickstream")]
    public interface IClickstreamApi
    {
        /// <summary>
        /// Отправляет кликстрим события(можно и одно событии) на сервер
        /// </summary>
        /// <param name="body">Тело события</param>
        /// <param name="cancellationToken">Токен отмены</param>
        [Post("/mobile/events/0/json")]
        Task<string> SendAsync([Body] ClickstreamEventDto body, CancellationToken cancellationToken);
    }
}
