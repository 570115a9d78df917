/*
 * Drives a photo gallery overlay that either shows images passed in by the caller or fetches them,
 * and reports the viewed index when closed. UpdateData stores the parameter and starts loading
 * without awaiting it. When the parameter carries images, they are shown at once; otherwise a
 * custom getter or the search manager's advert images are awaited. A null or empty result shows an
 * alert and closes the overlay. A subscription keeps the "n/m" title in step with the viewer
 * position, and the contact panel closes the gallery the first time its open command emits true.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Common;
using Galralio.Core.Managers.Search;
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

namespace Galralio.Core.ViewModels.PopupsViewModel
{
    public class PhotoGalleryPageViewModel : BaseOverlayVm<PhotoGalleryPageNavigationParameter, NavigationResult<int>>
    {
        readonly ISearchManager _searchManager;
        readonly IDialogsService _dialogsService;

        PhotoGalleryPageNavigationParameter _parameter;

        public PhotoGalleryPageViewModel(
            ISearchManager searchManager,
            ISettingsService settingsService,
            IDialogsService dialogsService,
            ICommonManager commonManager)
        {
            _searchManager = searchManager;
            _dialogsService = dialogsService;

            ContactVM = new AdvertContactsVM(
                nameof(PhotoGalleryPageViewModel),
                commonManager,
                settingsService,
                _dialogsService);

            // This fires on a new viewer or a position change. The 150 ms delay and the hop to the
            // main thread mean the title is set on the UI thread slightly after a swipe. For
            // example, position 0 of 5 images gives "1/5".
            this.WhenAnyValue(vm => vm.ImagesSource, vm => vm.ImagesSource.CurrentPosition)
                .Where(x => x.Item1 is not null)
                .Delay(TimeSpan.FromMilliseconds(150))
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(item =>
                {
                    Title = $"{ImagesSource.CurrentPosition + 1}/{ImagesSource.Count}";
                })
                .DisposeWith(SubscriptionDisposables);

            ContactVM.OpenCommand
                .Where(a => a)
                .Take(1)
                .Subscribe(_ =>
                {
                    Hide();
                })
                .DisposeWith(SubscriptionDisposables);
        }

        [Reactive]
        public ImageViewerViewModel ImagesSource { get; private set; }

        [Reactive]
        public string Title { get; private set; }

        [Reactive]
        public bool IsLoading { get; private set; }

        public AdvertContactsVM ContactVM { get; }
        protected override NavigationResult<int> Result
        {
            // The result is always built from the viewer's current position, or 0 when there is no
            // viewer; values assigned through the setter are discarded.
            get => new(ImagesSource?.CurrentPosition ?? 0);
            set { }
        }

        public override void UpdateData(PhotoGalleryPageNavigationParameter parameter)
        {
            _parameter = parameter;
            LoadItemsAsync().FireAndForget();
        }

        private async Task LoadItemsAsync()
        {
            if (_parameter.Images.NotNullAndAnyCollection())
            {
                // Images supplied by the caller skip the loading state. Contacts are updated only
                // when a car is given, and they use the parameter's contact types.
                ImagesSource = new ImageViewerViewModel(_parameter.Images, _parameter.CurrentPosition);

                if (_parameter.Car != null)
                {
                    ContactVM.Update(_parameter.Car, _parameter.FromPage, _parameter.ContactTypes);
                }

                return;
            }

            try
            {
                IsLoading = true;

                // A getter supplied by the caller takes precedence over the search lookup.
                var itemsGetter = _parameter.GetImageItems ?? LoadSearchImagesAsync;
                var items = await itemsGetter();

                // A null result is treated as a load failure and an empty one as an empty list;
                // both alert the user and close the gallery.
                if (items is null)
                {
                    await _dialogsService.AlertAsync("Не удалось загрузить фото. Попробуйте ещё раз.");
                    await HideAsync();
                    return;
                }

                if (!items.Any())
                {
                    await _dialogsService.AlertAsync("Список фото пуст");
                    await HideAsync();
                    return;
                }

                ImagesSource = new ImageViewerViewModel(items.Select(i => i.ImageSource).VerifyToArray(),
                    _parameter.CurrentPosition);
            }
            finally
            {
                // This runs on every exit, including the early returns after an alert and any
                // exception.
                IsLoading = false;
            }
        }
        
        private async Task<PhotoGalleryItemViewModel[]> LoadSearchImagesAsync()
        {
            if (_parameter.Car == null)
            {
                // Without a car, an empty array is returned, and the caller reports it as an empty
                // list.
                return Array.Empty<PhotoGalleryItemViewModel>();
            }
            
            (var dtoModels, var contactTypes) = await _searchManager.GetExtendedAdvertImages(_parameter.Car.Id);
                    
            // A null DTO list yields null, and the caller treats null as a failure.
            var result = dtoModels?
                .Select(x => new PhotoGalleryItemViewModel(x.Url))
                .ToArray();
            if (_parameter.Car != null)
            {
                // Here the contact types come from the lookup instead of from the parameter.
                ContactVM.Update(_parameter.Car, _parameter.FromPage, contactTypes, true);
            }

            return result;
        }
    }
}
