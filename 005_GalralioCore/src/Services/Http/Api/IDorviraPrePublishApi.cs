using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Rest;
using Galralio.Core.Models.RestResponses;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    /// <summary>
    /// Интерфейс для работы с платными услугами Авито
    /// </summary>
    [ControllerPath("/DorviraPrePublish")]
    public interface IDorviraPrePublishApi
    {
        /// <summary>
        /// Получает информацию для создания страницы платных услуг Авито, по каждой услуге:
        /// Цена, Бейдж(если есть, "новинка" например), также информация по баннеру,
        /// для того чтобы знать как будет выглядеть объявление
        /// </summary>
        /// <param name="duration">Срок размещения</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/GetConfiguratorInfo")]
        Task<ConfiguratorInfoResponse> GetConfiguratorInfoAsync(int? duration, CancellationToken ct);
    }
}
