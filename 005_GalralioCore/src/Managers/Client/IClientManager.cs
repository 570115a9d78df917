using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Models.Dto.Client;

namespace Galralio.Core.Managers.Client
{
    /// <summary>
    /// Получение справочников с сервида
    /// </summary>
    public interface IClientManager
    {
        /// <summary>
        /// Получение справочников
        /// </summary>
        /// <returns></returns>
        Task<(bool IsSuccess, DictionaryConstantsModelDto[] Collection)> GetConstantsAsync(CancellationToken cancellationToken = default);
        /// <summary>
        /// Получение марок
        /// </summary>
        /// <returns></returns>
        Task<(bool IsSuccess, ConstantModelDto[] Collection)> GetMarksAsync(CancellationToken cancellationToken = default);
        /// <summary>
        /// Получение поколений
        /// </summary>
        /// <returns></returns>
        Task<(bool IsSuccess, ConstantModelDto[] Collection)> GetGenerationsAsync(int modelId, CancellationToken cancellationToken = default);
    }
}
