using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Models.RestResponses.FileBinary;

namespace Galralio.Core.Managers.FileBinary
{
    /// <summary>
    /// Файлы
    /// </summary>
    public interface IFileBinaryManager
    {
        /// <summary>
        /// Two overloads exist: one by numeric id plus a file name, one by a string code. Both
        /// return raw HttpContent for the caller to read.
        /// </summary>
        Task<HttpContent> Download(int id, string fileName, CancellationToken ct = default);

        Task<HttpContent> Download(string code, CancellationToken ct = default);

        /// <summary>
        /// Takes a link id, not a file id.
        /// </summary>
        Task<bool> RemoveEvaluateFile(int linkId, CancellationToken ct = default);

        /// <summary>
        /// Получаем все фотки к галерее
        /// </summary>
        /// <param name="galleryId"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        Task<FileDto[]> GetAlbumAsync(int galleryId, CancellationToken ct = default);

        /// <summary>
        /// Изменяем название файла
        /// </summary>
        /// <param name="id">Id файла</param>
        /// <param name="fileName">Новое название файла</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<bool> RenameAsync(int id, string fileName, CancellationToken cancellationToken = default);
    }
}
