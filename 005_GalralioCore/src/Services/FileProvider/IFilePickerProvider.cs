using System.Threading.Tasks;
using Galralio.Core.Enums;

namespace Galralio.Core.Services.FileProvider
{
    /// <summary>
    /// System file picker. Passing no types allows any file.
    /// </summary>
    public interface IFilePickerProvider
    {
        /// <summary>
        /// Обратиться к системному диалогу выбора файла.
        /// </summary>
        /// <param name="types">Типы файлов, которые можно выбирать. Если не передавать, то выбирать можно будет любые файлы</param>
        Task<Models.Dto.Common.FilePickerResult> PickAsync(params FilePickerType[] types);

        /// <summary>
        /// Обратиться к системному диалогу выбора файлов с ограничением по количеству.
        /// </summary>
        /// <param name="limit">Максимальное количество файлов, доступных для выбора.</param>
        /// <param name="types">Типы файлов, доступных для выбора. Если не передавать, то выбирать можно будет любые файлы</param>
        Task<Models.Dto.Common.FilePickerResult[]> PickManyAsync(int limit, params FilePickerType[] types);
    }
}
