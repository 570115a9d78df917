/*
 * Edits the main info and main photos of one garage car, whose id arrives as the navigation
 * parameter. Prepare stores the id and creates a photos view model limited to MainImageTag. It
 * then starts a reload without awaiting it. ReloadDataAsync fetches the car, rebuilds the photo
 * list and fills CarParameters and the mileage and power inputs. SaveAsync checks the inputs,
 * sends GarageCarUpdateMainInfoDto and closes the page on success. CloseAsync reports true if
 * either the photos or the main info changed.
 */
using System;
using Galralio.Core.Common.Inputs;
using Galralio.Core.Common.Inputs.Validators;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Client;
using Galralio.Core.Managers.Common;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Managers.Garage;
using Galralio.Core.Managers.Image;
using Galralio.Core.Models.RestResponses.Garage;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.FileProvider;
using Galralio.Core.ViewModels.Base;
using ReactiveUI.Fody.Helpers;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Galralio.Core.ViewModels.Garage
{
    public class MyCarEditPageViewModel : BasePageViewModel<NavigationParameter<int>, NavigationResult<bool>>
    {
        /// <summary>
        /// Serves as the image TypeId used to filter gallery images, and as the tag passed to the
        /// photos view model and to the photos page.
        /// </summary>
        private const int MainImageTag = 1;

        private readonly IGarageManager _garageManager;
        private readonly IImageManager _imageManager;
        private readonly IFileProvider _fileProvider;
        private readonly IDialogsService _dialogsService;

        private int _garageCarId;
        private Models.Dto.Garage.GarageCar _garageCar;
        /// <summary>
        /// Set only after a successful save. CloseAsync ORs it with CarPhotosParameters.IsUpdate.
        /// </summary>
        private bool _isUpdate;

        public MyCarEditPageViewModel(IGarageManager garageManager, IDictionaryManager dictionaryManager, ICommonManager commonManager, IClientManager clientManager, IImageManager imageManager, IFileProvider fileProvider, IDialogsService dialogsService)
        {
            _garageManager = garageManager;
            _imageManager = imageManager;
            _fileProvider = fileProvider;
            _dialogsService = dialogsService;
            CarParameters = new CarParametersViewModel(dictionaryManager, commonManager, clientManager);
            // Both inputs use IntValidator, but SaveAsync still parses their text itself before
            // building the request.
            Mileage = new TextInputEntity(new IntValidator());
            EnginePower = new TextInputEntity(new IntValidator());

            SaveCommand = this.CreateCommandFromTask(SaveAsync);
            ShowPhotosCommand = this.CreateCommandFromTask(ShowMyCarPhotosAsync);
        }

        public ICommand ShowPhotosCommand { get; }
        public ICommand SaveCommand { get; }

        public CarParametersViewModel  CarParameters { get; }
        public TextInputEntity Mileage { get; set; }
        public TextInputEntity EnginePower { get; set; }
        [Reactive] public CarPhotosParametersViewModel CarPhotosParameters { get; private set; }

        public override void Prepare(NavigationParameter<int> parameter)
        {
            _garageCarId = parameter.Data;
            // Must be created before the reload, because ReloadDataAsync assigns its GarageCar and
            // fills its Photos.
            CarPhotosParameters = new CarPhotosParametersViewModel(_fileProvider, _garageManager, _garageCarId, ReloadDataAsync, GarageCarLoaded, tag: MainImageTag);
            ReloadDataAsync().FireAndForget();
        }

        protected override Task CloseAsync()
        {
            SetResult(new NavigationResult<bool>(CarPhotosParameters.IsUpdate || _isUpdate));
            return base.CloseAsync();
        }

        private async Task ReloadDataAsync()
        {
            var garageCar = await _garageManager.GetByIdAsync(_garageCarId);
            if (garageCar is null) return;
            _garageCar = garageCar;
            // The photos view model receives the fresh car before its photo list is rebuilt.
            CarPhotosParameters.GarageCar = _garageCar;
            CarPhotosParameters.Photos.Clear();

            if (garageCar.ImageGalleryId.HasValue)
            {
                var images = await _imageManager.GetFromGalleryAsync(garageCar.ImageGalleryId.Value);
                foreach (var image in images)
                {
                    // Only images whose TypeId equals MainImageTag (1) are added. Other images in
                    // the same gallery are skipped.
                    if (image.TypeId == MainImageTag) CarPhotosParameters.AddToPhotos(image);
                }

                CarPhotosParameters.UpdatePhotosCount();
            }

            // The fills run in order, and FillModel and FillGenerationAsync are awaited, so each
            // one finishes before the next fill starts.
            CarParameters.FillMark(garageCar.MarkId);
            await CarParameters.FillModel(garageCar.ModelId);
            await CarParameters.FillGenerationAsync(garageCar.GenerationId, garageCar.Generation);
            CarParameters.FillTransmissionType(garageCar.Transmission);
            CarParameters.YearOfIssue = garageCar.Year;
            CarParameters.FillBodyTypes(garageCar.BodyType);
            CarParameters.FillEngine(garageCar.Engine);
            CarParameters.EngineVolume = garageCar.Volume;
            // An input is overwritten only when the car has a value. A null mileage or power
            // leaves the current text as it is.
            if (garageCar.Mileage.HasValue) Mileage.Value = garageCar.Mileage.Value.ToString();
            if (garageCar.Power.HasValue) EnginePower.Value = garageCar.Power.Value.ToString();
        }

        private bool GarageCarLoaded() => _garageCarId != default && _garageCar != null;

        /// <summary>
        /// Empty text counts as valid and yields null. Otherwise the result is valid only if
        /// ToNullableInt produces a number. For example, "150" gives true and 150, "" gives true
        /// and null, and text that ToNullableInt returns null for gives false.
        /// </summary>
        private static bool TryParseOptionalInt(string value, out int? result)
        {
            result = value.ToNullableInt();
            return string.IsNullOrEmpty(value) || result != null;
        }

        private async Task ShowMyCarPhotosAsync()
        {
            var parameter = new MyCarPagePhotoNavigationParameter
            {
                GarageCarId = _garageCarId,
                Tag = MainImageTag
            };
            await NavigationManager.ShowMyCarPhotosPageAsync(parameter);
            // Reloads after the photos page returns, so the photo list and count reflect any
            // changes made there.
            await ReloadDataAsync();
        }

        private async Task SaveAsync()
        {
            // The mark is the only required field. Without it, the error text is set on
            // CarParameters and nothing is sent.
            if (CarParameters.Mark?.Id is null)
            {
                CarParameters.ErrorMark = "Это поле обязательное";
                return;
            }

            // If either text is not empty and not a number, the method returns silently, without a
            // request or a message.
            if (!TryParseOptionalInt(Mileage.Value, out var mileage) || !TryParseOptionalInt(EnginePower.Value, out var power)) return;

            var request = new GarageCarUpdateMainInfoDto
            {
                Id = _garageCarId,
                Mileage = mileage,
                ModelId = CarParameters.Model?.Id,
                MarkId = CarParameters.Mark?.Id,
                GenerationId = CarParameters.Generation?.Id,
                Transmission = CarParameters.TransmissionType?.Id,
                BodyType = CarParameters.BodyTypes?.Id,
                Power = power,
                Volume = CarParameters.EngineVolume,
                Year = CarParameters.YearOfIssue,
                Engine = CarParameters.Engine?.Id
            };

            // On a false result the page stays open and _isUpdate is not set.
            if (await _garageManager.UpdateMainInfoAsync(request))
            {
                _isUpdate = true;
                _dialogsService.Toast("Изменения сохранены");
                // Closing here passes a true result, because _isUpdate was just set.
                await CloseAsync();
            }
        }
    }
}
