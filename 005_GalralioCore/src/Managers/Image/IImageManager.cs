/*
 * Declares gallery image operations: creating a gallery, uploading into it, listing its images,
 * and downloading or removing single images.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Models.Dto.Common;
using Refit;

namespace Galralio.Core.Managers.Image
{
    public interface IImageManager
    {
        /// <summary>
        /// file is a Refit FileInfoPart. typeId is nullable and defaults to null.
        /// </summary>
        Task<ImageItemDto> UploadAsync(int galleryId, FileInfoPart file, int? typeId = default,
            CancellationToken ct = default);

        /// <summary>
        /// Images are removed and downloaded by a string code, while upload and listing use an int
        /// galleryId.
        /// </summary>
        Task<bool> RemoveAsync(string code, CancellationToken ct = default);

        /// <summary>
        /// Изображения для заметки
        /// </summary>
        /// <param name="galleryId"></param>
        /// <param name="height"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        Task<ImageItemDto[]> GetFromGalleryAsync(int galleryId, int? height = null, CancellationToken ct = default);

        Task<HttpContent> DownloadAsync(string code, CancellationToken ct = default);

        /// <summary>
        /// Returns a nullable gallery id, so the result needs a null check before it is used as a
        /// galleryId.
        /// </summary>
        Task<int?> CreateGalleryAsync(CancellationToken ct = default);
    }
}
