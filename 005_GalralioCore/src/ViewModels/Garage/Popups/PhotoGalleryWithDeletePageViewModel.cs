/*
 * Shows a photo viewer that lets the user delete the photo on screen, and reports on close whether
 * any photo was deleted. UpdateData stores the parameter and starts LoadItemsAsync in the
 * background. LoadItemsAsync shows the supplied images directly, or else fetches them through a
 * supplied loader or an advert image search. A reactive subscription keeps Title and
 * CurrentPosition in step with the viewer. Deletion uses CurrentPosition to index both _items and
 * the viewer's image list, so the two lists must stay aligned. HideAsync reports the deletion flag
 * as the result.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Common;
using Galralio.Core.Managers.Image;
using Galralio.Core.Managers.Search;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Dto.Popup;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.PopupsViewModel.items;
using Galralio.Core.ViewModels.PostponedPublication;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Garage.Popups;

public class PhotoGalleryWithDeletePageViewModel : BaseOverlayVm<PhotoGalleryPageNavigationParameter, NavigationResult<bool>>
{
    private readonly ISearchManager _searchManager;
    private readonly IDialogsService _dialogsService;
    private readonly IImageManager _imageManger;

    private PhotoGalleryPageNavigationParameter _parameter = null!;
    /// <summary>
    /// Set only when the caller supplies images; while it is null, deleting does nothing.
    /// </summary>
    private ImageItemDto[] _items = null!;
    /// <summary>
    /// Becomes true after the first successful deletion and never resets, so a later failed
    /// deletion still reports earlier ones.
    /// </summary>
    private bool _isDel;
    public PhotoGalleryWithDeletePageViewModel(
        ISearchManager searchManager,
        ISettingsService settingsService,
        IDialogsService dialogsService,
        ICommonManager commonManager,
        IImageManager imageManager)
    {
        _searchManager = searchManager;
        _dialogsService = dialogsService;
        _imageManger = imageManager;
        ContactVM = new AdvertContactsVM(
            "PhotoGalleryPageViewModel",
            commonManager,
            settingsService,
            dialogsService);

        DeleteSelectedPhotoCommand = this.CreateCommandFromTask(DeleteSelectedPhotoAsync);
        CloseCommand = this.CreateCommandFromTask(HideAsync);

        //Заголовок просмотра фотографий
        this.WhenAnyValue(vm => vm.ImagesSource, vm => vm.ImagesSource!.CurrentPosition)
            .Where(x => x.Item1 != null)
            .Delay(TimeSpan.FromMilliseconds(150))
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(item =>
            {
                Title = string.Format("{0} из {1}", ImagesSource!.CurrentPosition + 1, ImagesSource.Count);
                CurrentPosition = ImagesSource.CurrentPosition;
            })
            .DisposeWith(SubscriptionDisposables);
    }

    public ICommand DeleteSelectedPhotoCommand { get; }

    public ICommand CloseCommand { get; }

    [Reactive]
    public ImageViewerViewModel? ImagesSource { get; private set; }

    [Reactive]
    public string Title { get; private set; } = null!;

    [Reactive]
    public bool IsLoading { get; private set; }

    public AdvertContactsVM ContactVM { get; }
    /// <summary>
    /// Mirrors the viewer position with the 150 ms delay, and is the index used for deletion.
    /// </summary>
    private int CurrentPosition { get; set; }

    public override void UpdateData(PhotoGalleryPageNavigationParameter parameter)
    {
        _parameter = parameter;
        // The load runs unawaited, so UpdateData returns before any images are shown.
        LoadItemsAsync().FireAndForget();
    }

    public override Task HideAsync()
    {
        SetResult(new NavigationResult<bool>(_isDel));
        return base.HideAsync();
    }

    private async Task LoadItemsAsync()
    {
        // With supplied images there is no loading indicator and no fetch. Contacts come from the
        // parameter's own contact types.
        if (_parameter.Images.NotNullAndAnyCollection())
        {
            _items = (_parameter.Images as ImageItemDto[])!;
            // The viewer's images are built from _items in the same order, which keeps index i in
            // both lists pointing at the same photo.
            ImagesSource = new(_items?.Select(o => (object)o.Url?.ToString()!).ToArray()!, _parameter.CurrentPosition);

            if (_parameter.Car is not null)
                ContactVM.Update(_parameter.Car, _parameter.FromPage, _parameter.ContactTypes!, false);
            return;
        }

        try
        {
            IsLoading = true;
            // A caller-supplied loader takes precedence over the advert image search.
            var imgModels = await (_parameter.GetImageItems ?? LoadSearchImagesAsync)();
            // A null result, for example from a failed search, shows an error and closes; an empty
            // result shows a different message and also closes.
            if (imgModels is null)
            {
                await _dialogsService.AlertAsync("Не удалось загрузить фото. Попробуйте ещё раз.", null, "Ок");
                await HideAsync();
                return;
            }
            else if (imgModels.Length == 0)
            {
                await _dialogsService.AlertAsync("Список фото пуст", null, "Ок");
                await HideAsync();
                return;
            }

            ImagesSource = new(imgModels.Select(i => (object)i.ImageSource).VerifyToArray(), _parameter.CurrentPosition);
        }
        finally
        {
            // Clears the loading flag on every exit, including the early closes and any thrown
            // exception.
            IsLoading = false;
        }
    }


    private async Task<PhotoGalleryItemViewModel[]> LoadSearchImagesAsync()
    {
        // Without a car there is nothing to search, and the empty result leads to the empty-list
        // message.
        if (_parameter.Car is null)
            return [];

        (GalleryImageModelDto[]? urls, AdvertContactTypes[] contactTypes) =
            await _searchManager.GetExtendedAdvertImages(_parameter.Car.Id);
     
        if (_parameter.Car is not null)
        {
            // The contact types arrive in the same response as the images, so contacts are
            // refreshed here rather than in LoadItemsAsync.
            ContactVM.Update(_parameter.Car, _parameter.FromPage, contactTypes, true);
        }

        return urls?.Select(x => new PhotoGalleryItemViewModel(x.Url)).ToArray()!;
    }

    private async Task DeleteSelectedPhotoAsync()
    {
        // The user must confirm first; a cancelled or failed confirmation leaves everything
        // unchanged.
        var confirmationResult = await NavigationManager.ConfirmationOfDeletionAsync(
            "my_car_delete_photo",
            "Вы уверены что хотите удалить фотографию?");

        if (_items is null
            || confirmationResult is not true)
        {
            return;
        }

        ImageItemDto? selectedImage = _items[CurrentPosition];
        var code = selectedImage?.Code;
        if (ImagesSource?.Images is not { } images
            || selectedImage is null
            || string.IsNullOrEmpty(code))
        {
            return;
        }

        // If removal on the server fails, the gallery closes and both lists are left as they were.
        if (await _imageManger.RemoveAsync(code) is false)
        {
            await HideAsync();
            return;
        }

        _isDel = true;
        // Both lists lose the same position, which keeps them aligned for later deletions.
        _items = _items.Remove(selectedImage);
        var removedImage = ImagesSource.Images[CurrentPosition];
        images = images.Remove(removedImage);
        // Moves back one photo; deleting the first photo keeps the viewer at position 0.
        ImagesSource = new(images, Math.Max(CurrentPosition - 1, 0));

        // Deleting the last photo closes the gallery, which reports true.
        if (images.IsNullOrEmpty())
            await HideAsync();
    }
}
