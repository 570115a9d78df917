using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Rest;
using Galralio.Core.Models.RestResponses.FileBinary;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    /// <summary>
    /// Работа с api бинарный файлов
    /// </summary>
    [ControllerPath("/FileBinary")]
    public interface IFileBinaryApi
    {
        /// <summary>
        /// Отдает список присоединенных файлов
        /// </summary>
        /// <param name="galleryId">Идентификатор галлереи</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/Album/{galleryId}")]
        Task<FileDto[]> AlbumAsync(int galleryId, CancellationToken ct);

        /// <summary>
        /// Отвязать файл от автомобиля
        /// </summary>
        /// <param name="linkId">Идентификатор файла</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/RemoveEvaluateFile/{linkId}")]
        Task RemoveEvaluateFileAsync(int linkId, CancellationToken ct);

        /// <summary>
        /// Метод загрузки файла
        /// </summary>
        /// <param name="id">Идентификатор файла</param>
        /// <param name="fileName">Имя файла</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/Download")]
        Task<HttpContent> DownloadAsync(int id, string fileName, CancellationToken ct);

        /// <summary>
        /// Метод загрузки файла
        /// </summary>
        /// <param name="id">Идентификатор файла</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/{id}")]
        Task<HttpContent> DownloadAsync(string id, CancellationToken ct);

        /// <summary>
        /// Метод переименования файла
        /// </summary>
        /// <param name="model">Модель с идентфиикатором и новым названием файла</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/Rename")]
        Task RenameAsync(FileBinaryModel model, CancellationToken ct);
    }
}
