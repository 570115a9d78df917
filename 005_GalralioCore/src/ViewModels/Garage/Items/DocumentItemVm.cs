/*
 * An item wraps either a server file or a just-picked file that is being uploaded. DocAction holds
 * the state that ActionCommand acts on: More opens a rename and delete sheet, while Close and
 * Refresh belong to an upload in progress or one that failed. TryUploadDocAsync moves the item
 * from Close to More on success, or to Refresh on failure. Removing the item is left to the
 * removeFunc supplied by the owning list, which receives the item itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reactive;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.FileBinary;
using Galralio.Core.Managers.Garage;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.RestResponses.FileBinary;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.FileProvider;
using Galralio.Core.ViewModels.Base.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Garage.Items
{
    /// <summary>
    /// A document of a garage car: opened from the server, renamed or deleted through its action
    /// menu, or uploaded from a picked file (Close cancels a pending upload, Refresh retries a failed one).
    /// </summary>
    public class DocumentItemVm : BaseItemViewModel
    {
        private readonly IFileProvider _fileProvider;
        private readonly IDialogsService _dialogsService;
        private readonly IFileBinaryManager _fileBinaryManager;
        private readonly IGarageManager _garageManager;
        /// <summary>
        /// The owner's callback removes this item. Its result is used only as the result of the
        /// action sheet entry.
        /// </summary>
        private readonly Func<DocumentItemVm, Task<bool>> _removeFunc;
        /// <summary>
        /// The picked file is kept for Refresh retries; it is null for items built from existing
        /// server files.
        /// </summary>
        private readonly FilePickerResult _doc;
        private readonly int _garageCarId;

        public DocumentItemVm(FileDto file, IFileProvider fileProvider, IDialogsService dialogsService,
            IFileBinaryManager fileBinaryManager, IGarageManager garageManager, Func<DocumentItemVm, Task<bool>> removeFunc = null,
            FilePickerResult doc = null, int garageCarId = 0)
        {
            // A null file becomes an empty DTO so members can read File freely. Such an item has
            // no code, so it never opens.
            File = file ?? new FileDto();
            _fileProvider = fileProvider;
            _dialogsService = dialogsService;
            _fileBinaryManager = fileBinaryManager;
            _garageManager = garageManager;
            _removeFunc = removeFunc;
            _doc = doc;
            _garageCarId = garageCarId;
            Name = File.Name;
            PreviewUrl = File.PreviewUrl;
            ActionIcon = DocActionIcon.More.GetValue();
            OpenCommand = this.CreateCommandFromTask(OpenAsync);
            ActionCommand = this.CreateCommandFromTask(ActionAsync);
        }

        public FileDto File { get; private set; }

        [Reactive] public string Name { get; private set; }

        /// <summary>
        /// For example, "report.pdf" gives "PDF"; a name with no extension gives an empty string.
        /// </summary>
        public string Extension => Path.GetExtension(Name ?? string.Empty).TrimStart('.').ToUpperInvariant();

        [Reactive] public string PreviewUrl { get; private set; }

        [Reactive] public bool IsLoading { get; set; }

        [Reactive] public bool IsLoadFailed { get; set; }

        [Reactive] public string ActionIcon { get; set; }

        public DocActionIcon DocAction { get; set; }

        public ReactiveCommand<Unit, Unit> OpenCommand { get; }

        public ReactiveCommand<Unit, Unit> ActionCommand { get; }

        /// <summary>
        /// Copies the picked file to the temp folder and uploads it to the car. On failure the item
        /// offers a retry (Refresh).
        /// </summary>
        public async Task TryUploadDocAsync(FilePickerResult doc, int garageCarId)
        {
            if (doc == null)
                return;

            IsLoading = true;
            IsLoadFailed = false;
            // While the upload runs, the action button shows Close, which ActionAsync handles by
            // removing the item.
            SetAction(DocActionIcon.Close);
            try
            {
                string path;
                // The picked stream is copied to a local file and disposed before the upload,
                // because the upload part is built from a file path.
                using (var stream = await doc.OpenReadAsync())
                    path = await _fileProvider.SaveFileAsync(doc.Name, stream);

                var uploaded = await _garageManager.UploadFileAsync(garageCarId,
                    new Refit.FileInfoPart(new FileInfo(path), doc.Name, doc.ContentType));

                // A null response is handled like an exception: the item offers Refresh.
                if (uploaded == null)
                {
                    IsLoadFailed = true;
                    SetAction(DocActionIcon.Refresh);
                    return;
                }

                File = uploaded;
                // The server's name is preferred, and the picked name is the fallback.
                Name = uploaded.Name ?? doc.Name;
                PreviewUrl = uploaded.PreviewUrl;
                SetAction(DocActionIcon.More);
            }
            catch (Exception e)
            {
                logger.Error(e);
                IsLoadFailed = true;
                SetAction(DocActionIcon.Refresh);
            }
            finally
            {
                IsLoading = false;
            }
        }

        private void SetAction(DocActionIcon action)
        {
            DocAction = action;
            ActionIcon = action.GetValue();
        }

        private Task OpenAsync()
        {
            // Opening does nothing during an upload or when the file has no server code yet.
            if (IsLoading || string.IsNullOrEmpty(File.Code))
                return Task.CompletedTask;

            // The download is passed as a delegate, so the file provider decides when to fetch it
            // before opening the temp file.
            return _fileProvider.TryOpenTempFileAsync(() => _fileBinaryManager.Download(File.Code));
        }

        private async Task ActionAsync()
        {
            switch (DocAction)
            {
                case DocActionIcon.Close:
                // Refresh with no stored picked file cannot retry, so it removes the item instead.
                // This case must stay above the plain Refresh case, because case guards are tried
                // in order.
                case DocActionIcon.Refresh when _doc == null:
                    if (_removeFunc != null) await _removeFunc(this);
                    break;
                case DocActionIcon.Refresh:
                    // The retry uses the file and car id given to the constructor, not the ones
                    // passed to an earlier TryUploadDocAsync call.
                    await TryUploadDocAsync(_doc, _garageCarId);
                    break;
                default:
                    // The first entry runs RenameAsync; the second calls the remove callback, or
                    // returns false when there is none.
                    await _dialogsService.ActionSheetAsync(
                        new KeyValuePair<string, Func<Task<bool>>>("Переименовать", RenameAsync),
                        new KeyValuePair<string, Func<Task<bool>>>("Удалить", () => _removeFunc?.Invoke(this) ?? Task.FromResult(false)));
                    break;
            }
        }

        private async Task<bool> RenameAsync()
        {
            var name = await _dialogsService.PromptAsync("Название документа", Name);
            // A blank or unchanged name ends the rename without a server call.
            if (string.IsNullOrWhiteSpace(name) || name == Name)
                return false;

            // The local name changes only after the server confirms the rename.
            if (!await _fileBinaryManager.RenameAsync(File.Id, name))
                return false;

            Name = name;
            // File is updated too, so later reads of File.Name match the shown name.
            File.Name = name;
            return true;
        }
    }
}
