using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Rest;
using Galralio.Core.Models.RestResponses.ConstantsModels;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    /// <summary>
    /// Работа с api справочной информации для клиентского приложения
    /// </summary>
    [ControllerPath("/ClientApi")]
    public interface IClientApi
    {
        /// <summary>
        /// Получение справочной информации
        /// </summary>
        [Get("/GetConstants")]
        Task<DictConstantsModel[]> GetConstantsAsync(CancellationToken ct);

        /// <summary>
        /// Получение справочника марок
        /// </summary>
        [Get("/GetMarks")]
        Task<ConstantModel[]> GetMarksAsync(CancellationToken ct);

        /// <summary>
        /// Получение справочника поколений
        /// </summary>
        [Get("/GetGenerations")]
        Task<ConstantModel[]> GetGenerationsAsync(int modelId, CancellationToken ct);
    }
}
