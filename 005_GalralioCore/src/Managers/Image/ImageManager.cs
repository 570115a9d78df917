/*
 * Wraps the image API calls that upload, remove, list and download images and create galleries.
 * Each call goes through HttpService.RequestAsync, and each result is judged by CheckResponse from
 * the base manager. Raw API models are turned into ImageItemDto objects or simple values, and any
 * failure gives null, false or an empty array instead of a result.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Mappers;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.RestResponses.ImageBinary;
using Galralio.Core.Services.Http.Api;
using Refit;

namespace Galralio.Core.Managers.Image
{
    public class ImageManager : BaseManager<IImageApi>, IImageManager
    {
        #region Ctor

        public ImageManager(IImageApi api) : base(api)
        {
        }

        #endregion


        #region Methods

        public async Task<ImageItemDto> UploadAsync(int galleryId, FileInfoPart file, int? typeId = default,
            CancellationToken ct = default)
        {
            var models = await HttpService.RequestAsync(ctPolly => Api.UploadAsync(galleryId, file, typeId, ctPolly),
                ct);


            // Only the first returned image is used; a failed check or an empty result list yields
            // null.
            var model = (CheckResponse(models, true) ? models?.Result?.FirstOrDefault() : null);
            return model is null ? null : new ImageItemDto(model.Code, typeId, model.Url);
        }

        public async Task<bool> RemoveAsync(string code, CancellationToken ct = default)
        {
            var result = await HttpService.RequestAsync(ctPolly => Api.RemoveAsync(code, ctPolly), ct);
            // Unlike the other calls, this one asks CheckResponse not to notify the user on
            // failure.
            return CheckResponse(result, needUserNotify: false);
        }

        public async Task<ImageItemDto[]> GetFromGalleryAsync(int galleryId, int? height = default,
            CancellationToken ct = default)
        {
            var result = await HttpService.RequestAsync(
                ctPolly => Api.GetFromGalleryAsync(galleryId, ct: ctPolly), ct);

            // Drops entries that HasUrl rejects before mapping, and a failed check or a null list
            // gives an empty array rather than null.
            return (CheckResponse(result) && result.Result != null)
                ? result.Result.Where(HasUrl).Select(a => a.MapToImageItem()).VerifyToArray()
                : Array.Empty<ImageItemDto>();
        }

        public async Task<HttpContent> DownloadAsync(string code, CancellationToken ct = default)
        {
            var result = await HttpService.RequestAsync(ctPolly => Api.DownloadAsync(code, ctPolly),
                ct);
            var disposition = result.Result?.Headers?.ContentDisposition?.DispositionType;
            // Content is returned only for a successful response sent as an attachment; the caller
            // then owns the HttpContent and must dispose it.
            if (CheckResponse(result) && disposition == "attachment")
            {
                return result.Result;
            }

            // Rejected content is disposed here because nothing else will receive it.
            result.Result?.Dispose();

            logger.Warning("image ({id}) can not be loaded. Invalid Disposition Type: {type}", code, disposition);

            return null;
        }


        public async Task<int?> CreateGalleryAsync(CancellationToken ct)
        {
            var result = await HttpService.RequestAsync(ctPolly => Api.CreateGalleryAsync(ctPolly), ct);
            if (!CheckResponse(result))
            {
                return null;
            }

            // The id must arrive as a boxed long; any other type or null gives null.
            if (result.Result is not long id)
            {
                return null;
            }

            // Convert.ToInt32 throws OverflowException outside the int range; for example 42L
            // becomes 42.
            return Convert.ToInt32(id);
        }

        private static bool HasUrl(ImageBinaryModel model)
        {
            // Keeps only models with a positive Id, a non-empty Code and a non-blank Url.
            return model?.Id > 0 && !string.IsNullOrEmpty(model?.Code) && !string.IsNullOrWhiteSpace(model?.Url);
        }

        #endregion
    }
}
