/*
 * Keeps downloaded and picked files in a versioned cache, opens them with the platform viewer,
 * uploads picked images and removes local and server copies. Each path is built as
 * <cache>/base/<version without dots>/<category>/<id>/<name>, and building a path creates its
 * folder as a side effect. The open methods look for a local copy first, then download through the
 * file or image manager, save the content and open the saved file. Picked images are written to a
 * fresh temp folder and uploaded with up to three attempts. After a successful upload the file is
 * moved into an img folder keyed by the hash of the image code, and ClearCacheDir removes folders
 * left by other app versions.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Common;
using Galralio.Core.Common.Logger;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.FileBinary;
using Galralio.Core.Managers.Image;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Dto.FileBinary;
using Galralio.Core.Services;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.FileProvider;
using Galralio.Core.Services.Platform;
using Galralio.Plugin.PlatformHelper;
using Xamarin.Essentials;


namespace Galralio.Services.FileProvider
{
    public class FileProvider : BaseService, IFileProvider
    {
        /// <summary>
        /// Id segment used by GetFilePath, so every name saved through it in one location shares a
        /// single folder, and saving the same name twice overwrites the earlier file.
        /// </summary>
        private const string DefaultFileId = "files";

        private readonly IFileBinaryManager fileManager;
        private readonly IDialogsService dialogsService;
        private readonly IImageManager imageManager;

        private readonly IFilePickerProvider pickerProvider;
        private readonly IPlatformFileHelper platformFileHelper;

        public FileProvider(
            IFileBinaryManager fileManager,
            IImageManager imageManager,
            IDialogsService dialogsService,
            IFilePickerProvider pickerProvider,
            IPlatformFileHelper platformFileHelper)
        {
            this.fileManager = fileManager;
            this.imageManager = imageManager;
            this.dialogsService = dialogsService;
            this.pickerProvider = pickerProvider;
            this.platformFileHelper = platformFileHelper;
        }

        /// <summary>
        /// Example: name "a.pdf" with the default location gives
        /// &lt;cache&gt;/base/&lt;ver&gt;/temp/files/a.pdf; the folder is created if missing.
        /// </summary>
        public string GetFilePath(string name, string location = "temp")
        {
            return CreateFilePath(location, DefaultFileId, name);
        }

        public async Task<string> SaveFileAsync(string name, Stream data, string location = "temp", CancellationToken cancellationToken = default)
        {
            var filePath = GetFilePath(name, location);
            // FileMode.Create truncates an existing file of the same name, so the previous
            // contents are replaced.
            await using var fs = new FileStream(filePath, FileMode.Create);
            await data.CopyToAsync(fs, cancellationToken);
            return filePath;
        }

        #region Open


        /// <summary>
        /// The file name comes only from the Content-Disposition filename* header; if it is missing
        /// or has no extension, nothing is saved and false is returned. Each call saves under a new
        /// GUID temp folder, so repeated downloads of the same name do not collide. Any exception
        /// is logged and reported as false.
        /// </summary>
        public async Task<bool> TryOpenTempFileAsync(Func<Task<HttpContent>> download, CancellationToken ct = default)
        {
            try
            {
                // The content is disposed only when the method exits, which is after it has been
                // saved and opened.
                using var content = await download().ConfigureAwait(false);
                var fileName = GetFileName(content);
                if (fileName == null) return false;
                var filePath = CreateTempFilePath(fileName);
                if (!await SaveHttpContent(filePath, content, ct).ConfigureAwait(false))
                    return false;
                return await OpenFile(filePath, fileName).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                logger.Error(e);
            }

            return false;
        }

        /// <summary>
        /// Cache-first: the path evaluate/inspection/doc/&lt;Id&gt;/&lt;Name&gt; is tried first.
        /// OpenFile returns false only when the file does not exist, so an existing copy skips the
        /// download entirely.
        /// </summary>
        public async Task<bool> TryOpenEvaluateFileAsync(FileBinaryDto file, CancellationToken ct = default)
        {
            try
            {
                var filePath = CreateFilePath("evaluate/inspection/doc", file);
                // Title is null, so the viewer title falls back to file.Name.
                if (await OpenFile(filePath, null, file.Name).ConfigureAwait(false))
                    return true;
                if (!await DownLoadAndSave(filePath, file, ct).ConfigureAwait(false))
                    return false;
                return await OpenFile(filePath, null, file.Name).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                logger.Error(e);
            }

            return false;
        }

        /// <summary>
        /// Three sources are tried in order: the image's LocalPath, the first file already in its
        /// img/&lt;hash&gt; folder, and finally a fresh download into that folder. LocalPath is
        /// updated only when a downloaded file is opened.
        /// </summary>
        public async Task<bool> TryOpenImageAsync(ImageItemDto image, string title = null, CancellationToken ct = default)
        {
            try
            {
                if (image.HasLocalFile && await OpenFile(image.LocalPath, title).ConfigureAwait(false))
                    return true;

                var dir = GetCacheDir("img", GetImageCacheDirId(image));
                // GetCacheDir creates the folder, so GetFiles gets an existing directory; with
                // several cached files, whichever GetFiles lists first is used.
                var cached = Directory.GetFiles(dir).FirstOrDefault();

                if (!string.IsNullOrWhiteSpace(cached) && await OpenFile(cached, title).ConfigureAwait(false))
                    return true;

                var filePath = await DownLoadAndSave(dir, image, ct).ConfigureAwait(false);

                if (!string.IsNullOrWhiteSpace(filePath) && await OpenFile(filePath, title).ConfigureAwait(false))
                {
                    image.LocalPath = filePath;
                    return true;
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
            }

            return false;
        }

        #endregion


        #region Picker

        /// <summary>
        /// The picker is offered both gallery and camera sources. The picker result is disposed
        /// once the save and upload finish.
        /// </summary>
        public async Task<(bool isSuccess, ImageItemDto image)> TryPickAndUploadImageAsync(int galleryId, int? typeId = null, CancellationToken ct = default)
        {
            try
            {
                using var pickerResult = await pickerProvider.PickAsync(new[] { FilePickerType.Image, FilePickerType.Camera }).ConfigureAwait(false);
                return await SaveAndUploadPickedImageAsync(galleryId, typeId, pickerResult, ct).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                logger.Error(e);
            }

            return (false, null);
        }

        /// <summary>
        /// Saves the picked item to temp without prompting for a name. It then uploads it and moves
        /// the file into the image's cache folder, replacing any file of the same name there.
        /// Exceptions from saving, uploading or moving are not caught here and reach the caller.
        /// </summary>
        private async Task<(bool isSuccess, ImageItemDto image)> SaveAndUploadPickedImageAsync(int galleryId, int? typeId, FilePickerResult pickerResult, CancellationToken ct)
        {
            var tempFile = await SaveTempFile(pickerResult, false, ct).ConfigureAwait(false);
            if (tempFile == null)
                return (false, null);

            ImageItemDto uploadedImage = null;
            // Stops at the first non-null result. Three null results count as failure, and in that
            // case the temp copy is left where it is.
            for (int retryNumber = 0; retryNumber < 3; retryNumber++)
            {
                uploadedImage = await imageManager.UploadAsync(galleryId, tempFile, typeId, ct);
                if (uploadedImage != null)
                    break;
            }

            if (uploadedImage == null)
            {
                logger.Information("Couldn't upload: " + tempFile.FileName);
                return (false, null);
            }

            // Value is the FileInfo built in SaveTempFile, so this is the temp file's full path.
            var lastPath = tempFile.Value.FullName;
            var cacheDir = GetImageCacheDirId(uploadedImage).ToString();
            var filePath = CreateFilePath("img", cacheDir, tempFile.FileName);
            // The existing target is deleted first because the two-argument File.Move throws when
            // the destination already exists.
            if (File.Exists(filePath))
                File.Delete(filePath);
            File.Move(lastPath, filePath);
            uploadedImage.LocalPath = filePath;
            return (true, uploadedImage);
        }

        /// <summary>
        /// If the picker throws, false is returned with an empty array.
        /// </summary>
        public async Task<(bool isSuccess, FilePickerResult[] files)> TryPickImagesAsync(int limit)
        {
            bool isSuccess = false;
            var files = Array.Empty<FilePickerResult>();
            try
            {
                files = await pickerProvider.PickManyAsync(limit, new[] { FilePickerType.Image, FilePickerType.Camera }).ConfigureAwait(false);
                isSuccess = true;
            }
            catch (Exception e)
            {
                logger.Error(e);
            }

            return (isSuccess, files);
        }

        /// <summary>
        /// Uploads the first min(length, limit) items concurrently. The finally block collects
        /// every non-null image even when a task threw, so partial successes come back with
        /// isSuccess false. ConcurrentBag is unordered, so the images need not match the order of
        /// the input.
        /// </summary>
        public async Task<(bool isSuccess, ImageItemDto[] files)> TryUploadImagesAsync(FilePickerResult[] filePicker, int limit, int galleryId, int? typeId = null, CancellationToken ct = default)
        {
            bool isSuccess = false;
            var images = Array.Empty<ImageItemDto>();
            var results = new ConcurrentBag<(bool isSuccess, ImageItemDto image)>();

            try
            {
                // Example: 5 picked items with limit 3 uploads indices 0 to 2 only.
                var amount = Math.Min(filePicker.Length, limit);
                // WhenAll waits for every task before rethrowing a failure, so the bag holds all
                // finished results by the time the finally block runs.
                await Task.WhenAll(Enumerable.Range(0, amount).Select(i => SaveAndUploadOnePickedImageAsync(galleryId, typeId, filePicker[i], results, ct))).ConfigureAwait(false);
                isSuccess = true;
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
            finally
            {
                images = results.Select(o => o.image).Where(o => o != null).VerifyToArray();
            }

            return (isSuccess, images);
        }

        /// <summary>
        /// Same flow as TryUploadImagesAsync, with the picker call first. A picker failure leaves
        /// the bag empty and returns false.
        /// </summary>
        public async Task<(bool isSuccess, ImageItemDto[] files)> TryPickAndUploadImagesAsync(int limit, int galleryId, int? typeId = null, CancellationToken ct = default)
        {
            bool isSuccess = false;
            var images = Array.Empty<ImageItemDto>();
            var results = new ConcurrentBag<(bool isSuccess, ImageItemDto image)>();

            try
            {
                var pickedItems = await pickerProvider.PickManyAsync(limit, new[] { FilePickerType.Image, FilePickerType.Camera }).ConfigureAwait(false);
                var amount = Math.Min(pickedItems.Length, limit);

                await Task.WhenAll(Enumerable.Range(0, amount).Select(i => SaveAndUploadOnePickedImageAsync(galleryId, typeId, pickedItems[i], results, ct))).ConfigureAwait(false);
                isSuccess = true;
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
            finally
            {
                images = results.Select(o => o.image).Where(o => o != null).VerifyToArray();
            }

            return (isSuccess, images);
        }

        /// <summary>
        /// Runs concurrently with its siblings; results go into the shared thread-safe bag rather
        /// than being returned.
        /// </summary>
        private async Task SaveAndUploadOnePickedImageAsync(int galleryId, int? typeId, FilePickerResult pickedItem, ConcurrentBag<(bool isSuccess, ImageItemDto image)> results, CancellationToken ct)
        {
            var result = await SaveAndUploadPickedImageAsync(galleryId, typeId, pickedItem, ct).ConfigureAwait(false);
            results.Add(result);
        }

        /// <summary>
        /// Any exception from the picker is logged and turned into an empty sequence.
        /// </summary>
        public async Task<IEnumerable<FilePickerResult>> TryOnlyPickFilesAsync(int limit, CancellationToken ct = default)
        {
            try
            {
                return await pickerProvider.PickManyAsync(limit, Array.Empty<FilePickerType>());
            }
            catch (Exception e)
            {
                logger.Error(e);
                return Enumerable.Empty<FilePickerResult>();
            }
        }

        #endregion

        #region Remove

        /// <summary>
        /// Deletes the local copy synchronously, then returns the server removal task: the supplied
        /// delegate if there is one, otherwise removal by LinkId. The catch covers only synchronous
        /// exceptions; if the returned task faults, that reaches the caller.
        /// </summary>
        public Task<bool> TryRemoveEvaluateFileAsync(FileBinaryDto file, Func<FileBinaryDto, Task<bool>> removeFromServerTask = null)
        {
            try
            {
                var filePath = CreateFilePath("evaluate/inspection/doc", file);
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                    logger.InformationEx("File Deleted: " + filePath);
                }

                return removeFromServerTask != null ? removeFromServerTask(file) : fileManager.RemoveEvaluateFile(file.LinkId);
            }
            catch (Exception e)
            {
                logger.Error(e);
                return Task.FromResult(false);
            }
        }

        public Task<bool> TryRemoveImageAsync(ImageItemDto image)
        {
            try
            {
                // GetCacheDir creates the folder when it is missing, so in that case it is created
                // and then deleted at once.
                var dir = GetCacheDir("img", GetImageCacheDirId(image));
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                    logger.InformationEx("Directory Deleted: " + dir);
                }

                // Server removal is keyed by Code, and Code also gives the local folder id above.
                return imageManager.RemoveAsync(image.Code);
            }
            catch (Exception e)
            {
                logger.Error(e);
                return Task.FromResult(false);
            }
        }

        /// <summary>
        /// Runs on the thread pool. For each subfolder of base: when onlyOlderVersion is true, the
        /// current version's folder keeps everything except its temp subfolder; every other folder
        /// is deleted whole. Passing false deletes the current version's folder too. A failure on
        /// one folder is logged and the loop carries on.
        /// </summary>
        public Task ClearCacheDir(bool onlyOlderVersion = true)
        {
            return Task.Run(() =>
            {
                var dir = GetCacheDir();
                if (!Directory.Exists(dir))
                    return;

                // Example: version "1.2.3" gives the folder name "123".
                var thisVersionDir = Path.Combine(dir, GetThisVersionDirName());

                foreach (var subDir in Directory.GetDirectories(dir))
                {
                    try
                    {
                        var deleteDir = onlyOlderVersion && subDir == thisVersionDir
                            ? Path.Combine(subDir, "temp")
                            : subDir;
                        if (!Directory.Exists(deleteDir))
                            continue;
                        Directory.Delete(deleteDir, true);
                        logger.InformationEx("Directory Deleted: " + deleteDir);
                    }
                    catch (Exception e)
                    {
                        logger.Error(e);
                    }
                }
            });
        }

        /// <summary>
        /// Folder id is the hash of Code; a null image or a null code maps to 0.
        /// </summary>
        private int GetImageCacheDirId(ImageItemDto image) => image?.Code?.GetHashCode() ?? 0;

        #endregion

        #region Helper

        /// <summary>
        /// Returns false only when the file is missing. Otherwise the platform helper is tried on
        /// the main thread; if it reports failure, the file goes to the share sheet and the result
        /// is still true.
        /// </summary>
        public async Task<bool> OpenFile(string filePath, string title = null, string fileName = null)
        {
            if (!File.Exists(filePath))
            {
                logger.InformationEx($"{fileName} does not exist: {filePath}");
                return false;
            }

            if (fileName == null)
                fileName = Path.GetFileName(filePath);

            // The viewer title falls back to the file name when no title is given.
            if (await MainThread.InvokeOnMainThreadAsync(() => Task.FromResult(platformFileHelper.OpenFile(filePath, title ?? fileName))))
                return true;

            await MainThread.InvokeOnMainThreadAsync(() =>
                FixedShare.RequestAsync(new ShareFileRequest(fileName, new ShareFile(filePath)))
            );
            return true;
        }

        /// <summary>
        /// Name is appended with Extension to form the full file name, and each call yields a new
        /// GUID temp folder.
        /// </summary>
        public string CreateTempFilePath(FilePickerResult file)
        {
            if (file == null) return null;
            var fileName = file.Name;
            fileName += file.Extension;
            var path = CreateTempFilePath(fileName);
            logger.Information("Opening " + fileName);
            return path;
        }

        /// <summary>
        /// Returns null when the content is null or the headers carry no usable file name;
        /// otherwise returns the saved path inside dirPath.
        /// </summary>
        private async Task<string> DownLoadAndSave(string dirPath, ImageItemDto image, CancellationToken ct)
        {
            using var content = await imageManager.DownloadAsync(image.Code, ct).ConfigureAwait(false);
            var fileName = GetFileName(content);
            if (fileName == null) return null;
            var imagePath = Path.Combine(dirPath, fileName);
            return await SaveHttpContent(imagePath, content, ct).ConfigureAwait(false) ? imagePath : null;
        }

        /// <summary>
        /// Downloads by Code when it is present, otherwise by Id and Name. The target path is fixed
        /// by the caller, so the header file name is not used here.
        /// </summary>
        private async Task<bool> DownLoadAndSave(string filePath, FileBinaryDto file, CancellationToken ct)
        {
            using var content = !string.IsNullOrEmpty(file.Code)
                ? await fileManager.Download(file.Code, ct).ConfigureAwait(false)
                : await fileManager.Download(file.Id, file.Name, ct).ConfigureAwait(false);
            return await SaveHttpContent(filePath, content, ct).ConfigureAwait(false);
        }

        /// <summary>
        /// Null content gives false; otherwise the response stream is saved and disposed.
        /// </summary>
        private async Task<bool> SaveHttpContent(string filePath, HttpContent content, CancellationToken ct)
        {
            if (content == null)
                return false;
            await using var stream = await content.ReadAsStreamAsync().ConfigureAwait(false);
            await SaveFile(filePath, stream, ct).ConfigureAwait(false);
            return true;
        }

        /// <summary>
        /// Returns the temp FileInfo together with the display name (extension included) and the
        /// content type, which is what the upload consumes. A save error is logged and rethrown.
        /// </summary>
        private async Task<Refit.FileInfoPart> SaveTempFile(FilePickerResult file, bool requestFileName, CancellationToken ct)
        {
            if (file == null) return null;
            var fileName = file.Name;
            if (requestFileName)
            {
                fileName = await RequestFileName(fileName);
            }

            fileName += file.Extension;
            var tempFilePath = CreateTempFilePath(fileName);
            logger.Information("Opening " + fileName);

            try
            {
                await using var stream = await file.OpenReadAsync().ConfigureAwait(false);
                await SaveFile(tempFilePath, stream, ct).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                logger.Error(e, "Error on open/save " + fileName + " to " + tempFilePath);
                throw;
            }


            return new Refit.FileInfoPart(new FileInfo(tempFilePath), fileName, file.ContentType);
        }

        /// <summary>
        /// The delay applies only on Android. An empty or whitespace answer keeps the original
        /// name.
        /// </summary>
        private async Task<string> RequestFileName(string realFileName)
        {
            if (DeviceInfo.Platform == DevicePlatform.Android)
                await Task.Delay(300);
            var newName = await dialogsService.PromptAsync("Вы можете изменить название документа", realFileName);
            return string.IsNullOrWhiteSpace(newName) ? realFileName : newName;
        }

        /// <summary>
        /// Any existing file is deleted, then a new one is created and the stream copied into it.
        /// The explicit Close happens before logging; the await using disposes the stream again
        /// afterwards.
        /// </summary>
        private async Task SaveFile(string path, Stream stream, CancellationToken ct)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            await using var fileStream = File.Create(path);
            await stream.CopyToAsync(fileStream, ct).ConfigureAwait(false);
            fileStream.Close();
            logger.InformationEx("file saved: " + path);
        }

        /// <summary>
        /// Only the encoded filename* value is read. Path.GetFileName strips any directory part,
        /// and a name without an extension is rejected: "report" gives null, while "report.pdf" is
        /// kept.
        /// </summary>
        private string GetFileName(HttpContent content)
        {
            var fileName = Path.GetFileName(content?.Headers?.ContentDisposition?.FileNameStar);
            if (string.IsNullOrWhiteSpace(fileName) || !Path.HasExtension(fileName))
            {
                logger.InformationEx(string.Format("The file name could not be recognized. {0}", content));
                return null;
            }

            return fileName;
        }

        private string CreateTempFilePath(string fileName)
        {
            // The "N" format is 32 hex digits with no dashes, giving a unique folder for each
            // call.
            return CreateFilePath("temp", Guid.NewGuid().ToString("N"), fileName);
        }

        private string CreateFilePath(string tyeCacheDirectory, FileBinaryDto file)
        {
            // The folder is the file's Id; the name is stripped of any directory part before use.
            return CreateFilePath(tyeCacheDirectory, file.Id.ToString(), Path.GetFileName(file.Name));
        }

        private string CreateFilePath(string tyeCacheDirectory, string fileId, string fileName)
        {
            return Path.Combine(GetCacheDir(tyeCacheDirectory, fileId), fileName);
        }

        private string GetCacheDir(string tyeCacheDirectory, int id)
        {
            return GetCacheDir(tyeCacheDirectory, id.ToString());
        }

        /// <summary>
        /// Builds &lt;cache&gt;/base/&lt;version&gt;/&lt;category&gt;/&lt;id&gt; and creates the
        /// folder if it does not exist, so every path built here can be written to at once.
        /// </summary>
        private string GetCacheDir(string tyeCacheDirectory, string fileId)
        {
            var fileDir = Path.Combine(
                GetCacheDir(),
                GetThisVersionDirName(),
                tyeCacheDirectory,
                fileId);

            if (!Directory.Exists(fileDir))
            {
                Directory.CreateDirectory(fileDir);
                logger.InformationEx("Directory created: " + fileDir);
            }

            return fileDir;
        }

        /// <summary>
        /// Root that ClearCacheDir scans; every version folder sits directly under it.
        /// </summary>
        private string GetCacheDir()
        {
            return Path.Combine(
                FileSystem.CacheDirectory,
                "base");
        }

        private string GetThisVersionDirName()
        {
            // Dots are removed from the version, so "2.10.1" becomes "2101".
            return BuildInfo.VersionString.Replace(".", string.Empty);
        }

        #endregion
    }
}
