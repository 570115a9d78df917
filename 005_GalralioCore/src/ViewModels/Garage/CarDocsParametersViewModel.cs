/*
 * Drives the documents section of one garage car. It lists document items and lets the user pick
 * files, which are added as loading items and uploaded in the background. It deletes a document on
 * the server after confirmation and keeps the header text and visibility flags in step with the
 * list. Adding files is ignored until the _garageCarLoaded callback returns true. _reloadFunc runs
 * when the full documents page returns true.
 */
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Serilog;
using Galralio.Core.Managers.FileBinary;
using Galralio.Core.Managers.Garage;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.RestResponses.FileBinary;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.FileProvider;
using Galralio.Core.ViewModels.Garage.Items;

namespace Galralio.Core.ViewModels.Garage;

public class CarDocsParametersViewModel : BaseViewModel
{
    /// <summary>
    /// IsVisibleAllDocs turns on only above this count.
    /// </summary>
    private const int MaxDocsCount = 5;

    private readonly IFileProvider _fileProvider;
    private readonly IGarageManager _garageManager;
    private readonly IDialogsService _dialogsService;
    private readonly IFileBinaryManager _fileBinaryManager;
    private readonly Func<Task> _reloadFunc;
    private readonly Func<bool> _garageCarLoaded;
    private readonly int _garageCarId;

    public ICommand AddDocumentsCommand { get; }

    public ICommand ShowDocumentsCommand { get; }

    [Reactive]
    public string DocumentsAndFiles {get; private set; }

    [Reactive]
    public bool IsVisibleDocuments { get; private set; }

    [Reactive]
    public bool IsVisibleAllDocs { get; private set; }

    public bool IsUpdate { get; private set; }

    public ObservableCollection<DocumentItemVm> Documents { get; } = new ObservableCollection<DocumentItemVm>();

    public CarDocsParametersViewModel(IFileProvider fileProvider, IGarageManager garageManager, IDialogsService dialogsService, IFileBinaryManager fileBinaryManager,
        int garageCarId, Func<Task> reloadFunc, Func<bool> garageCarLoaded, Func<Task> actionFunc = null)
    {
        _fileProvider = fileProvider;
        _garageManager = garageManager;
        _dialogsService = dialogsService;
        _fileBinaryManager = fileBinaryManager;
        AddDocumentsCommand = this.CreateCommandFromTask(AddDocumentsAsync);
        ShowDocumentsCommand = this.CreateCommandFromTask(ShowMyCarDocumentsAsync);
        _reloadFunc = reloadFunc;
        _garageCarLoaded = garageCarLoaded;
        _garageCarId = garageCarId;
        DocumentsAndFiles = "Документы";
    }

    /// <summary>
    /// Unlike UpdateDocumentsCount, this changes only IsVisibleDocuments, leaving the header text
    /// and IsVisibleAllDocs as they were.
    /// </summary>
    public void AddToDocuments(FileDto document)
    {
        var documentItem = new DocumentItemVm(document, _fileProvider, _dialogsService, _fileBinaryManager, _garageManager, RemoveDocumentFromServerAsync);
        Documents.Add(documentItem);
        IsVisibleDocuments = Documents.Any();
    }

    public DocumentItemVm CreateDocItem(FileDto fileDto, bool isLoading = false, DocActionIcon actionIcon = DocActionIcon.More, FilePickerResult doc = null)
    {
        return new DocumentItemVm(fileDto, _fileProvider, _dialogsService, _fileBinaryManager, _garageManager, RemoveDocumentFromServerAsync, doc: doc, garageCarId: _garageCarId)
        {
            IsLoading = isLoading,
            ActionIcon = actionIcon.GetValue(),
            DocAction = actionIcon
        };
    }

    /// <summary>
    /// Six documents give "Документы · 6" with IsVisibleAllDocs true, five give it false, and none
    /// gives the plain title with both flags false.
    /// </summary>
    public void UpdateDocumentsCount()
    {
        DocumentsAndFiles = Documents.Any() ? $"Документы · {Documents.Count}" : "Документы";
        IsVisibleDocuments = Documents.Any();
        IsVisibleAllDocs = IsVisibleDocuments && Documents.Count > MaxDocsCount;
        IsUpdate = true;
        // Raised for bindings that watch the Documents property itself rather than collection
        // changes.
        this.RaisePropertyChanged(nameof(Documents));
    }

    private async Task AddDocumentsAsync()
    {
        if (!_garageCarLoaded())
        {
            return;
        }
        SendAnalytics("add_docs");
        var images = await _fileProvider.TryOnlyPickFilesAsync(30);
        foreach (var image in images)
        {
            var fileDto = new FileDto
            {
                Name = image.Name
            };
            // Each picked file is listed at once as loading with a Close action, and its upload is
            // started but not awaited, so the command ends before the uploads do.
            var documentItem = CreateDocItem(fileDto, true, DocActionIcon.Close, image);
            Documents.Add(documentItem);
            documentItem.TryUploadDocAsync(image, _garageCarId).FireAndForget();
        }
        // The header is refreshed once after the loop rather than once per file.
        UpdateDocumentsCount();
    }

    private async Task ShowMyCarDocumentsAsync()
    {
        var result = await NavigationManager.ShowMyCarDocumentsPageAsync(_garageCarId);
        // Reload only on an explicit true; null or false leaves the list as it is.
        if (result.HasValue && result.Value)
        {
            await _reloadFunc();
        }
    }

    /// <summary>
    /// Passed to every item as its delete callback. Returns false when the user cancels, the file
    /// has no server code yet, or the delete fails; the list changes only on success.
    /// </summary>
    private async Task<bool> RemoveDocumentFromServerAsync(DocumentItemVm doc)
    {
        if (!await NavigationManager.ConfirmationOfDeletionAsync("my_car_delete_photo", "Вы уверены что хотите удалить документ?"))
        {
            return false;
        }
        var code = doc.File.Code;
        // Continuation stays on the captured context, where the collection and bound properties
        // are then updated.
        var success = !string.IsNullOrEmpty(code) && await _garageManager.DeleteFile(_garageCarId, code).ConfigureAwait(continueOnCapturedContext: true);
        if (success)
        {
            Documents.Remove(doc);
            UpdateDocumentsCount();
        }
        return success;
    }

    private void SendAnalytics(string action)
    {
        ClickstreamProvider.Instance.Send(new Dorvira.Clickstream.Generated.Events.LorvitraMyAutoPageActionV1(action, _garageCarId));
    }
}
