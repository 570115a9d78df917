/*
 * Declares the Refit client for image galleries. It can upload an image into a gallery as
 * multipart data, list a gallery, download or delete one image by its code, and create a new
 * gallery.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Rest;
using Galralio.Core.Models.RestResponses.ImageBinary;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    [ControllerPath("/Image")]
    public interface IImageApi
    {
        [Multipart("----MyGreatBoundary")]
        [Post("/Upload/{galleryId}")]
        Task<ImageBinaryModel[]> UploadAsync(
            int galleryId,
            [AliasAs("file")] FileInfoPart file,
            [Query, AliasAs("tag")] int? typeId = null,
            CancellationToken ct = default);

        /// <summary>
        /// RemoveAsync and DownloadAsync share the route "/{code}". The HTTP verb alone decides
        /// which operation runs.
        /// </summary>
        [Delete("/{code}")]
        Task RemoveAsync(string code, CancellationToken ct);

        [Get("/Album/{galleryId}")]
        Task<ImageBinaryModel[]> GetFromGalleryAsync(
            int galleryId,
            [AliasAs("h")] int? height = null,
            CancellationToken ct = default);

        /// <summary>
        /// The caller gets the raw response content rather than a deserialized model, and has to
        /// read the image bytes from it.
        /// </summary>
        [Get("/{code}")]
        Task<HttpContent> DownloadAsync(string code, CancellationToken ct);

        /// <summary>
        /// The result is deserialized into an untyped object, so callers have to inspect its shape
        /// themselves.
        /// </summary>
        [Post("/CreateGallery")]
        Task<object> CreateGalleryAsync(CancellationToken ct);
    }
}
