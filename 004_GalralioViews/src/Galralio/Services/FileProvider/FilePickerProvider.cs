/*
 * Lets the user pick files from the photo gallery, the document picker or the camera, and returns
 * them as FilePickerResult arrays. PickManyAsync turns the requested source types into labelled,
 * deferred pick functions, then shows an action sheet when there is more than one or runs the only
 * one directly. The document and camera paths check permissions first, and every path returns an
 * empty array when the user cancels or is refused. Two GetResult overloads turn Xamarin.Essentials
 * and NativeMedia file objects into results, supplying a name and extension when the source lacks
 * them.
 */
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Services;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.FileProvider;
using Galralio.Core.Services.Permissions;
using Galralio.Core.Services.Platform;
using NativeMedia;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Galralio.Services.FileProvider
{
    public partial class FilePickerProvider : BaseService, IFilePickerProvider
    {
        private readonly IPermissionsHelper permissionsHelper;
        private readonly IDialogsService dialogsService;
        private readonly IPlatformFileHelper platformFileHelper;

        public FilePickerProvider(IDialogsService dialogsService,
            IPermissionsHelper permissionsHelper,
            IPlatformFileHelper platformFileHelper)
        {
            this.dialogsService = dialogsService;
            this.permissionsHelper = permissionsHelper;
            this.platformFileHelper = platformFileHelper;
        }

        /// <summary>
        /// Asks for at most one file; FirstOrDefault yields null when the chosen source returned an
        /// empty array.
        /// </summary>
        public async Task<FilePickerResult> PickAsync(params FilePickerType[] types)
        {
            return (await PickManyAsync(1, types)).FirstOrDefault();
        }

        public Task<FilePickerResult[]> PickManyAsync(int limit, params FilePickerType[] types)
        {
            bool isAndroid = DevicePlatform.Android == DeviceInfo.Platform;
            // A null or empty request means all three sources.
            List<FilePickerType> t = (types == null || types.Length == 0)
                            ? new List<FilePickerType>
                            {
                                FilePickerType.Image,
                                FilePickerType.File,
                                FilePickerType.Camera
                            }
                            : types.ToList();
            // Dropping the camera when capture is unsupported means a request for Camera alone
            // ends with an empty list and an empty result.
            if (!MediaGallery.CheckCapturePhotoSupport() && t.Contains(FilePickerType.Camera))
            {
                t.Remove(FilePickerType.Camera);
            }

            // Keys are the localized labels shown in the action sheet; values are only invoked
            // once chosen, in the order of the requested types.
            var list = t.Select(type => new KeyValuePair<string, Func<Task<FilePickerResult[]>>>(type.ToLocalizedString(), GetPickFunc(limit, type))).ToList();
            // Outside Android, a request for images without documents gets an extra
            // document-picker entry limited to image extensions and labelled as File. For example,
            // {Image} on iOS yields two entries, so the action sheet is shown.
            if (!isAndroid && t.Contains(FilePickerType.Image) && !t.Contains(FilePickerType.File))
            {
                list.Add(new KeyValuePair<string, Func<Task<FilePickerResult[]>>>(FilePickerType.File.ToLocalizedString(), () => PickFileAsync(true)));
            }
            if (list.Count < 1) return Task.FromResult(Array.Empty<FilePickerResult>());

            // With exactly one entry it runs directly, with no dialog.
            if (list.Count > 1)
            {
                return dialogsService.ActionSheetAsync<FilePickerResult[]>(list.ToArray());
            }
            return list.FirstOrDefault().Value();
        }

        /// <summary>
        /// Only the Image source uses limit; the document and camera paths return at most one file.
        /// Unknown enum values throw.
        /// </summary>
        private Func<Task<FilePickerResult[]>> GetPickFunc(int limit, FilePickerType type)
        {
            Func<Task<FilePickerResult[]>> func;
            switch (type)
            {
                case FilePickerType.Image:
                    func = () => PickImageAsync(limit);
                    break;
                case FilePickerType.File:
                    func = PickFileAsync;
                    break;
                case FilePickerType.Camera:
                    func = CapturePhotoAsync;
                    break;
                default:
                    throw new SwitchExpressionException(type);
            }

            return func;
        }

        async Task<FilePickerResult[]> PickImageAsync(int limit)
        {
            // The GetResult method group here binds to the IMediaFile overload.
            var galleryResults = (await MediaGallery.PickAsync(new MediaPickRequest(limit, MediaFileType.Image), default)).Files.VerifyToArray();
            var res = galleryResults.Select(GetResult).VerifyToArray() ?? Array.Empty<FilePickerResult>();

            return res ?? Array.Empty<FilePickerResult>();
        }

        /// <summary>
        /// Extensions offered by the document picker when it is limited to images.
        /// </summary>
        static readonly string[] supportedImageExtensions = new[] { "png", "jpg", "jpeg", "gif" };

        private Task<FilePickerResult[]> PickFileAsync()
        {
            return PickFileAsync(false);
        }

        async Task<FilePickerResult[]> PickFileAsync(bool isOnlyImage)
        {
            // Permission is requested only when the platform helper reports it is needed; refusal
            // returns an empty array without opening the picker.
            if (platformFileHelper.NeedPermissionForFilePicker && !await permissionsHelper.CheckAndRequestStorageReadAsync(true)) return Array.Empty<FilePickerResult>();

            // File types are registered only for the current platform.
            var res = await FilePicker.PickAsync(new PickOptions
            {
                FileTypes = new FilePickerFileType(new Dictionary<DevicePlatform, IEnumerable<string>>
                {
                    { DeviceInfo.Platform, GetSupportedFileTypes(isOnlyImage) }
                })
            });
            if (res == null) return Array.Empty<FilePickerResult>();

            var result = GetResult(res);
            if (result == null) return Array.Empty<FilePickerResult>();

            return new[] { result };
        }

        /// <summary>
        /// Document extensions appended after the image extensions when the picker is not limited
        /// to images.
        /// </summary>
        static readonly string[] supportedFileExtensions = new[] { "doc", "docx", "xls", "xlsx", "pdf", "tiff", "tif" };

        /// <summary>
        /// File types the picker offers: images only, or images and documents.
        /// </summary>
        static IEnumerable<string> GetSupportedFileTypes(bool isOnlyImage) =>
            isOnlyImage ? supportedImageExtensions : supportedImageExtensions.Concat(supportedFileExtensions);

        async Task<FilePickerResult[]> CapturePhotoAsync()
        {
            // Camera permission is checked and requested before capture.
            if (!await permissionsHelper.CheckAndRequestCameraAsync(true)) return Array.Empty<FilePickerResult>();

            var res = await MediaGallery.CapturePhotoAsync();
            if (res == null) return Array.Empty<FilePickerResult>();

            var result = GetResult(res);
            if (result == null) return Array.Empty<FilePickerResult>();

            return new[] { result };
        }

        /// <summary>
        /// Name comes from the timestamp when isPhoto is set, from a 32-character hex GUID when the
        /// file name is blank, or from the file name without extension. The extension is taken from
        /// the content type first, then from the file name. For example, "report.pdf" with no
        /// content type gives name "report" and extension ".pdf".
        /// </summary>
        FilePickerResult GetResult(FileResult res, bool isPhoto = false)
        {
            bool isNameEmpty = string.IsNullOrWhiteSpace(res.FileName);
            var name = isPhoto ? GetNewImageName()
                       : isNameEmpty ? Guid.NewGuid().ToString("N") : Path.GetFileNameWithoutExtension(res.FileName);
            var ext = string.IsNullOrWhiteSpace(res.ContentType) ? null : platformFileHelper.GetFileExtension(res.ContentType);
            if (string.IsNullOrWhiteSpace(ext) && !isNameEmpty && Path.HasExtension(res.FileName))
            {
                ext = Path.GetExtension(res.FileName);
            }

            // The leading dot is trimmed, so ".pdf" becomes "pdf". The file is not read here;
            // OpenReadAsync is passed along to open it later.
            return new FilePickerResult(name, ext?.TrimStart('.'), res.ContentType, res.OpenReadAsync, null);
        }

        FilePickerResult GetResult(IMediaFile file)
        {
            // A null media file gives a null result; a blank name is replaced by a timestamp name.
            return file == null ? null : new FilePickerResult(string.IsNullOrWhiteSpace(file.NameWithoutExtension) ? GetNewImageName() : file.NameWithoutExtension,
                file.Extension, file.ContentType, file.OpenReadAsync, file);
        }

        string GetNewImageName()
        {
            // Local time to the second, so two files named within the same second get the same
            // name.
            return $"IMG_{DateTime.Now:yyyyMMdd_HHmmss}";
        }
    }
}
