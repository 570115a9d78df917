/*
 * Drives the photo strip of one garage car: it holds the PhotoItemVm tiles, adds newly picked
 * images and starts their upload, removes tiles when their action fires, and opens the gallery or
 * the full photos page. The Photos collection is the shared state: a Count subscription resizes
 * the grid, and UpdatePhotosCount derives visibility flags and the title from it. The owner
 * supplies three callbacks: one reports whether the car is loaded, one reloads data, and an
 * optional one is notified of changes. GarageCar must be assigned before adding photos, because
 * its gallery id is read and lazily created there.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using DynamicData;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Dto.Garage;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.FileProvider;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Search.Items;
using Galralio.Core.Enums;
using Galralio.Core.Common.Helpers;
using Galralio.Core.Managers.Garage;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Garage
{
    public class CarPhotosParametersViewModel : BaseViewModel
    {
        /// <summary>
        /// Caps the row count used for the grid height, and the "all photos" flag turns on only
        /// when there are more photos than this.
        /// </summary>
        private const int MaxPhotoCount = 6;
        private const int Columns = 2;

        private readonly IFileProvider _fileProvider;
        private readonly IGarageManager _garageManager;
        private readonly Func<Task> _reloadFunc;
        private readonly Func<bool> _garageCarLoaded;
        private readonly Func<Task> _actionFunc;
        private readonly int _garageCarId;

        public ObservableCollection<PhotoItemVm> Photos { get; } = new ObservableCollection<PhotoItemVm>();

        public CarPhotosParametersViewModel(IFileProvider fileProvider,
            IGarageManager garageManager,
            int garageCarId,
            Func<Task> reloadFunc,
            Func<bool> garageCarLoaded,
            Func<Task> actionFunc = null,
            int? tag = null)
        {
            _fileProvider = fileProvider;
            _garageManager = garageManager;

            AddPhotosCommand = this.CreateCommandFromTask(AddPhotoAsync);
            ShowPhotosCommand = this.CreateCommandFromTask(ShowMyCarPhotosAsync);

            _reloadFunc = reloadFunc;
            _actionFunc = actionFunc;
            _garageCarLoaded = garageCarLoaded;
            _garageCarId = garageCarId;

            Tag = tag;

            // Each tile is half of the display width minus 12, so the grid height is this tile
            // height times the visible rows.
            var heightItem = (CoreDisplayHelper.Width - 12) / 2;
            // Reacts to every change in Photos.Count, and the subscription is disposed together
            // with the view model's other subscriptions.
            Photos.WhenAnyValue(o => o.Count).Subscribe(o =>
            {
                // With 5 photos this gives ceil(5/2)=3 rows. With 9 photos the count is capped at
                // 6, which is also 3 rows. With 0 photos there are 0 rows, so HeightRequest is
                // just 2.
                var row = (int)Math.Ceiling((Photos.Count > MaxPhotoCount ? MaxPhotoCount : Photos.Count) / (double)Columns);
                HeightRequest = heightItem * row + 2;
            }).DisposeWith(SubscriptionDisposables);

            PhotosInspectionEvaluatePageTitle = "Фотографии";
        }

        [Reactive]
        public string PhotosInspectionEvaluatePageTitle { get; private set; }

        [Reactive]
        public bool IsVisiblePhotos { get; private set; }

        [Reactive]
        public double HeightRequest { get; set; }

        public ICommand AddPhotosCommand { get; }

        public ICommand ShowPhotosCommand { get; }

        public bool IsUpdate { get; private set; }

        public GarageCar GarageCar { get; set; }

        public int? Tag { get; set; }

        [Reactive]
        public bool IsVisibleAllPhotos { get; private set; }

        public PhotoItemVm CreatePhotoItem(ImageItemDto image,
            bool isLoading = false,
            ImageActionIcon actionIcon = ImageActionIcon.Delete,
            FilePickerResult file = null,
            int? limit = null,
            int? galleryId = null,
            int? typeId = null)
        {
            // The tile gets the gallery opener, which supports deletion, and an async deletion
            // confirmation, so the confirmation prompt is owned by this view model.
            var imageVm = new PhotoItemVm(image, _fileProvider, ShowPhotoGalleryWithDeleteAsync,
                async () =>
                {
                    return await NavigationManager.ConfirmationOfDeletionAsync("my_car_delete_photo",
                        "Вы уверены что хотите удалить фотографию?");
                },
                true,
                file,
                limit,
                galleryId,
                typeId);

            // A non-null result means the tile asked to be removed, so the tile is dropped, the
            // counters and title are refreshed, the owner is notified and the change is recorded
            // in IsUpdate. A null result changes nothing.
            imageVm.ActionCommand.Subscribe(o =>
            {
                if (o == null) return;

                Photos.Remove(imageVm);
                UpdatePhotosCount();
                _actionFunc?.Invoke();
                IsUpdate = true;
            }).DisposeWith(SubscriptionDisposables);

            imageVm.IsLoading = isLoading;
            // ActionIcon holds the display value for the icon, while ImageAction keeps the enum
            // that the gallery filter compares against.
            imageVm.ActionIcon = actionIcon.GetValue();

            imageVm.ImageAction = actionIcon;

            return imageVm;
        }

        public void AddToPhotos(ImageItemDto image)
        {
            // Images are matched by Url, so adding the same image twice is silently ignored.
            if (Photos.Any(o => o.Image.Url == image.Url)) return;

            var item = CreatePhotoItem(image, typeId: image.TypeId);
            Photos.Add(item);
            IsVisiblePhotos = Photos.Any();

            _actionFunc?.Invoke();
        }

        private async Task<bool> ShowPhotoGalleryWithDeleteAsync(ImageItemDto image)
        {
            // Only tiles whose action is Delete join the gallery. Freshly picked tiles carry
            // Close, so opening one of them finds index -1 and returns false.
            var images = Photos.Where(o => o.ImageAction == ImageActionIcon.Delete)
                .Select(o => o.Image)
                .ToArray();

            var selectedIndex = images.IndexOf(image);

            if (selectedIndex == -1) return false;

            var imageViewer = new ImageViewerViewModel(images, selectedIndex);

            await ShowPhotoGalleryAsync(imageViewer, selectedIndex);
            return true;
        }

        public async Task ShowPhotoGalleryAsync(ImageViewerViewModel images, int position)
        {
            // Nothing opens until the owner reports the car as loaded, or when the viewer has no
            // images.
            if (!_garageCarLoaded()) return;

            if (images == null || images.Count <= 0) return;

            var result = await NavigationManager.ShowPhotoGalleryWithDeletePageAsync(
                new PhotoGalleryPageNavigationParameter(images.Images, null, null, fromPage: "my_cars", currentPosition: position));

            // A true Model in the result means the gallery changed photos, so the owner reloads
            // and visibility is recomputed.
            if (result != null && result.Model)
            {
                await _reloadFunc();
                IsVisiblePhotos = Photos.Any();
            }
        }

        private Task AddPhotoAsync()
        {
            // Sends the analytics event first, then picks up to 30 images at once under the
            // current Tag.
            ClickstreamProvider.Instance.Send(new LorvitraMyAutoPageActionV1("add_photo", _garageCarId));

            return AddPhotoAsync(Tag, 30);
        }

        public async Task AddPhotoAsync(int? tag, int limit = 1)
        {
            // Both guards return quietly, so a tap before the car is loaded or assigned does
            // nothing.
            if (!_garageCarLoaded()) return;

            if (GarageCar == null) return;

            var garageCar = GarageCar;
            var galleryId = garageCar.ImageGalleryId;

            // The gallery is created on first use and its id is written back into GarageCar, so
            // later calls reuse it. If creation fails, the picker never opens.
            if (!galleryId.HasValue)
            {
                var gallery = await _garageManager.AddImageGalleryAsync(_garageCarId);

                if (gallery == null) return;

                garageCar.ImageGalleryId = gallery.Id;
                galleryId = gallery.Id;
            }

            var result = await _fileProvider.TryPickImagesAsync(limit);

            // A null file list means nothing was picked, and no state changes.
            if (result.Item2 == null) return;

            foreach (var file in result.Item2)
            {
                var image = new ImageItemDto(file.Name, tag, null);

                var imageVm = CreatePhotoItem(image, true,
                    ImageActionIcon.Close, file, limit, galleryId.Value, tag);

                Photos.Add(imageVm);

                // A single image is uploaded before the method continues. Several images upload in
                // the background, so all loading tiles appear at once and the count update below
                // runs before those uploads finish.
                if (limit == 1)
                {
                    await imageVm.TryUploadImagesAsync(file, limit, galleryId.Value, tag);
                }
                else
                {
                    imageVm.TryUploadImagesAsync(file, limit, galleryId.Value, tag).FireAndForget();
                }
            }

            UpdatePhotosCount();

            IsUpdate = true;
        }

        public void UpdatePhotosCount()
        {
            IsVisiblePhotos = Photos.Any();
            // The title shows the count only when there is at least one photo.
            PhotosInspectionEvaluatePageTitle = Photos.Any() ? $"Фотографии · {Photos.Count}" : "Фотографии";

            IsVisibleAllPhotos = IsVisiblePhotos && Photos.Count > MaxPhotoCount;

            // Raised explicitly because Photos itself never changes reference, so bindings to the
            // collection property would not refresh otherwise.
            this.RaisePropertyChanged(nameof(Photos));
        }

        private async Task ShowMyCarPhotosAsync()
        {
            var navParams = new MyCarPagePhotoNavigationParameter
            {
                GarageCarId = _garageCarId,
                Tag = Tag
            };

            var result = await NavigationManager.ShowMyCarPhotosPageAsync(navParams);

            // A true result from the photos page marks this view model as updated and reloads
            // through the owner.
            if (result != null && result.Value)
            {
                IsUpdate = true;

                await _reloadFunc();
            }
        }
    }
}
