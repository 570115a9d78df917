/*
 * Wraps the file binary API so callers get plain results instead of raw HTTP responses. Each
 * method sends one call through HttpService.RequestAsync, passing a delegate that takes the token
 * the service supplies (ctPolly) and forwards it to Api, alongside the caller's token.
 * CheckResponse then decides whether the payload is returned or replaced with null or false. The
 * two Download overloads also require an attachment disposition, and they dispose any content they
 * do not hand back.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using Galralio.Core.Services.Http.Api;
using System;
using System.Reactive;
using Galralio.Core.Models.RestResponses.FileBinary;

namespace Galralio.Core.Managers.FileBinary
{
    public class FileBinaryManager : BaseManager<IFileBinaryApi>, IFileBinaryManager
    {
        public FileBinaryManager(IFileBinaryApi api)
            : base(api)
        {
        }

        /// <summary>
        /// Returns content only when CheckResponse accepts the response and the Content-Disposition
        /// type equals "attachment" exactly (ordinal string comparison), so an "inline" or missing
        /// disposition yields null. On success the caller owns the undisposed HttpContent.
        /// </summary>
        public async Task<HttpContent> Download(int id, string fileName, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly =>
                                                             Api.DownloadAsync(id, fileName, ctPolly),
                                                             ct);

            // A null Result, Headers or ContentDisposition leaves disposition null, which fails
            // the check below.
            var disposition = response.Result
                                      ?.Headers
                                      ?.ContentDisposition
                                      ?.DispositionType;

            if (CheckResponse(response) && 
                disposition == "attachment")
            {
                return response.Result;
            }

            // Content that is not returned is disposed here to release it; Result may itself be
            // null, hence the ?.
            response.Result?.Dispose();
            logger.Warning("file ({id}, {name}) can not be loaded. Invalid Disposition Type: {type}", id, fileName, disposition);

            return null;
        }

        /// <summary>
        /// Follows the same flow as the id-based overload, but identifies the file by a code
        /// string.
        /// </summary>
        public async Task<HttpContent> Download(string code, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly
                                                                        =>
                                                                  Api.DownloadAsync(code,
                                                                                    ctPolly),
                                                               ct);

            var disposition = response.Result
                                      ?.Headers
                                      ?.ContentDisposition
                                      ?.DispositionType;

            if (CheckResponse(response) && 
                disposition == "attachment")
            {
                return response.Result;
            }

            response.Result?.Dispose();
            
            logger.Warning("file ({code}) can not be loaded. Invalid Disposition Type: {type}", code, disposition);

            return null;
        }

        public async Task<bool> RemoveEvaluateFile(int linkId, CancellationToken ct = default)
        {
            var response = await HttpService.RequestAsync(ctPolly
                                                                        =>
                                                                    Api.RemoveEvaluateFileAsync(linkId, ctPolly),
                                                                ct);
            // Passes needUserNotify as false; the bool from CheckResponse is the whole result.
            return CheckResponse(response, needUserNotify:false);
        }

        public async Task<FileDto[]> GetAlbumAsync(int galleryId, CancellationToken ct = default)
        {
            // Returns null whenever the check fails, so callers must handle a missing album.
            var response = await HttpService.RequestAsync<FileDto[]>(ctPolly => Api.AlbumAsync(galleryId, ctPolly), ct);

            return CheckResponse(response)
                        ? response.Result
                        : null;
        }

        public async Task<bool> RenameAsync(int id, string fileName, CancellationToken ct = default)
        {
            // The rename request body carries only the id and the new name.
            var data = new FileBinaryModel
            {
                Id = id,
                FileName = fileName
            };

            var response = await HttpService.RequestAsync(ctPolly
                                                                        =>
                                                                    Api.RenameAsync(data,  ctPolly),
                                                            ct);

            return CheckResponse(response, needUserNotify:false);
        }
    }
}
