/*
 * Shows the photos of one garage car: Prepare builds the shared CarPhotosParametersViewModel and
 * hands it ReloadDataAsync as a reload callback and GarageCarLoaded as a readiness check, then
 * starts the first load. Each reload fetches the car, clears and refills the photo list from the
 * car's image gallery, and filters by whether a tag was passed. On close, the page reports whether
 * the photos were changed.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Garage;
using Galralio.Core.Managers.Image;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.FileProvider;
using Galralio.Core.ViewModels.Base;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Garage
{
    public class MyCarPhotosPageViewModel : BasePageViewModel<MyCarPagePhotoNavigationParameter, NavigationResult<bool>>
    {
        /// <summary>
        /// Gallery image type used to split the two modes: with a tag only images of this type are
        /// shown, without one every other type is.
        /// </summary>
        private const int MainImageTag = 1;
        private readonly IFileProvider _fileProvider;
        private readonly IGarageManager _garageManager;
        private readonly IImageManager _imageManager;
        private int? _tag;
        private int _garageCarId;
        private Models.Dto.Garage.GarageCar _garageCar;
        [Reactive]
        public CarPhotosParametersViewModel CarPhotosParameters { get; private set; }

        public MyCarPhotosPageViewModel(IFileProvider fileProvider,
            IGarageManager garageManager, IImageManager imageManager)
        {
            _fileProvider = fileProvider;
            _garageManager = garageManager;
            _imageManager = imageManager;
        }

        public override void Prepare(MyCarPagePhotoNavigationParameter parameter)
        {
            _garageCarId = parameter.GarageCarId;
            _tag = parameter.Tag;
            CarPhotosParameters = new CarPhotosParametersViewModel(_fileProvider, _garageManager, _garageCarId,
                ReloadDataAsync, GarageCarLoaded, tag: _tag);

            // Prepare returns before the photos arrive; the collection fills in as ReloadDataAsync
            // completes.
            ReloadDataAsync().FireAndForget();
        }

        protected override Task CloseAsync()
        {
            // The navigation result carries the IsUpdate flag, so the caller can tell whether
            // anything changed while the page was open.
            SetResult(new NavigationResult<bool>(CarPhotosParameters.IsUpdate));
            return base.CloseAsync();
        }

        private async Task ReloadDataAsync()
        {
            var garageCar = await _garageManager.GetByIdAsync(_garageCarId);

            // When the car cannot be loaded, the previous photos and car are left as they were.
            if (garageCar is null)
            {
                return;
            }
            
            CarPhotosParameters.Photos.Clear();

            _garageCar = garageCar;
            CarPhotosParameters.GarageCar = _garageCar;

            var urlsList = new List<string>();

            if (!string.IsNullOrEmpty(garageCar.ImageUrl))
            {
                urlsList.Add(garageCar.ImageUrl);
            }

            // A car without a gallery ends with an empty photo list, because Photos was already
            // cleared above.
            if (garageCar.ImageGalleryId is null)
            {
                return;
            }
            
            var images = await _imageManager.GetFromGalleryAsync(garageCar.ImageGalleryId.Value); 
            foreach (var image in images)
            {
                if (_tag != null && image.TypeId == MainImageTag)
                {
                    CarPhotosParameters.AddToPhotos(image);
                }

                if (_tag is null && image.TypeId != MainImageTag)
                {
                    CarPhotosParameters.AddToPhotos(image);
                }
            }
        }

        private bool GarageCarLoaded()
        {
            // Both conditions must hold, so this stays false until a reload has succeeded for a
            // non-zero id.
            return _garageCarId != 0 && _garageCar is not null;
        }
    }
}
