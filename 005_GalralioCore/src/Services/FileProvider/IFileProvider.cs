using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Dto.FileBinary;

namespace Galralio.Core.Services.FileProvider
{
    /// <summary>
    /// Local file storage, opening files, and picking and uploading images.
    /// </summary>
    public interface IFileProvider
    {
        /// <summary>
        /// Получить путь для файла
        /// </summary>
        /// <param name="name">Имя файла</param>
        /// <param name="location">Раздел для созданя папки</param>
        /// <returns>Полный путь до файла</returns>
        string GetFilePath(string name, string location = "temp");
        
        /// <summary>
        /// Попробовать открыть файл из временного хранилища по пути.
        /// </summary>
        Task<bool> TryOpenTempFileAsync(
            System.Func<Task<HttpContent>> download, 
            CancellationToken ct = default);
        
        /// <summary>
        /// Пробует открыть прикрепленный к заявке файл.
        /// Попроует найти данный файл в локальном хранилище и выполнить его актуализацию, используя
        /// <see cref="IFileBinaryGateway.GetFileBinaryByIdAsync"/>.
        /// В случае, если соотвествующего локального файла не будет найдено, будет предпринята попытка его загрузки.
        /// </summary>
        Task<bool> TryOpenEvaluateFileAsync(FileBinaryDto file, CancellationToken ct = default);

        /// <summary>
        /// Пробует открыть прикрепленный к заявке файл.
        /// Попробует использовать полученные из провайдера данные. В оставшихся случаях обращается к серверу.
        /// </summary>
        Task<bool> TryOpenImageAsync(ImageItemDto image, string title = null,
            CancellationToken ct = default);

        /// <summary>
        /// Попробовать только выбрать файлы
        /// </summary>
        Task<IEnumerable<FilePickerResult>> TryOnlyPickFilesAsync(int limit,
            CancellationToken ct = default);
        
        /// <summary>
        /// Попробовать только выбрать изображения
        /// </summary>
        Task<(bool isSuccess, FilePickerResult[] files)> TryPickImagesAsync(int limit);

        /// <summary>
        /// Попробовать только отправить выбранные файлы
        /// </summary>
        Task<(bool isSuccess, ImageItemDto[] files)> TryUploadImagesAsync(FilePickerResult[] filePicker,
            int limit,
            int galleryId,
            int? typeId = null,
            CancellationToken ct = default);

        /// <summary>
        /// Пробует выбрать и отправить одно изображение.
        /// </summary>
        /// <param name="galleryId">Идентификатор галереи.</param>
        /// <param name="typeId">Тип заявки.</param>
        /// <param name="ct">Токен отмены.</param>
        Task<(bool isSuccess, ImageItemDto image)> TryPickAndUploadImageAsync(int galleryId, int? typeId = null, CancellationToken ct = default);

        /// <summary>
        /// Пробует выбрать и отправить набор изображений.
        /// </summary>
        /// <param name="limit">Максимальное количество элементов для загрузки.</param>
        /// <param name="galleryId">Идентификатор галереи.</param>
        /// <param name="typeId">Тип заявки.</param>
        /// <param name="ct">Токен отмены.</param>
        Task<(bool isSuccess, ImageItemDto[] files)> TryPickAndUploadImagesAsync(int limit, int galleryId,
            int? typeId = null, CancellationToken ct = default);
        
        /// <summary>
        /// Пробует удалить загруженный файл с устройства.
        /// Не будет удалять файл с сервера. Кроме случаев, задачи вида removeFromServerTask.
        /// </summary>
        /// <param name="removeFromServerTask">
        /// Обобщенная задача выполнения запроса на удаление файла с сервера. Функция должна вернуть true - если
        /// операция выполнена успешно, false - иначе.
        /// </param>
        Task<bool> TryRemoveEvaluateFileAsync(FileBinaryDto file, System.Func<FileBinaryDto, Task<bool>> removeFromServerTask = null);

        /// <summary>
        /// Пробует удалить загруженный файл с устройства.
        /// Файл с указанным <see cref="ImageItemDto.Id"/> будет удален, если ранее был загружен средствами
        /// <see cref="IEvaluateFilesProvider"/>. По прежнему требует наличия путя до файла
        /// <see cref="ImageItemDto.FilePickResult"/>.
        /// </summary>
        Task<bool> TryRemoveImageAsync(ImageItemDto image);
        
        /// <summary>
        /// Очистить кэш приложения
        /// </summary>
        Task ClearCacheDir(bool onlyOlderVersion = true);
        
        /// <summary>
        /// Полный путь до временной директории
        /// </summary>
        Task<string> SaveFileAsync(string name, Stream data, string location = "temp", CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Полный путь до временной директории
        /// </summary>
        string CreateTempFilePath(FilePickerResult file);
    }
}
