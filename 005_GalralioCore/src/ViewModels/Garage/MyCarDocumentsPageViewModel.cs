/*
 * Shows the documents attached to one garage car, whose id arrives as the navigation parameter.
 * Prepare stores the id and builds a CarDocsParametersViewModel, passing it ReloadDataAsync and
 * GarageCarLoaded as callbacks. It then starts a reload without awaiting it. ReloadDataAsync
 * fetches the car and refills the child's Documents from the car's file album. On close, the page
 * returns the child's IsUpdate flag as its navigation result.
 */
using System;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.FileBinary;
using Galralio.Core.Managers.Garage;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.FileProvider;
using Galralio.Core.ViewModels.Base;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Garage
{
    public class MyCarDocumentsPageViewModel : BasePageViewModel<NavigationParameter<int>, NavigationResult<bool>>
    {
        private readonly IFileProvider _fileProvider;
        private readonly IGarageManager _garageManager;
        private readonly IFileBinaryManager _fileBinaryManager;
        private readonly IDialogsService _dialogsService;

        private int _garageCarId;
        private Models.Dto.Garage.GarageCar _garageCar;

        public MyCarDocumentsPageViewModel(IFileProvider fileProvider, IFileBinaryManager fileBinaryManager, IGarageManager garageManager, IDialogsService dialogsService)
        {
            _fileProvider = fileProvider;
            _fileBinaryManager = fileBinaryManager;
            _garageManager = garageManager;
            _dialogsService = dialogsService;
        }

        [Reactive] public CarDocsParametersViewModel CarDocsParameters { get; set; }

        public override void Prepare(NavigationParameter<int> parameter)
        {
            _garageCarId = parameter.Data;
            // The child must exist before the reload starts, because ReloadDataAsync writes into
            // its Documents.
            CarDocsParameters = new CarDocsParametersViewModel(_fileProvider, _garageManager, _dialogsService, _fileBinaryManager, _garageCarId, ReloadDataAsync, GarageCarLoaded);
            ReloadDataAsync().FireAndForget();
        }

        protected override Task CloseAsync()
        {
            // The caller receives true only if the documents view model flagged a change while the
            // page was open.
            SetResult(new NavigationResult<bool>(CarDocsParameters.IsUpdate));
            return base.CloseAsync();
        }

        private async Task ReloadDataAsync()
        {
            var garageCar = await _garageManager.GetByIdAsync(_garageCarId);
            // If the car is not found, the previous document list and _garageCar are left
            // unchanged.
            if (garageCar is null) return;
            CarDocsParameters.Documents.Clear();
            _garageCar = garageCar;
            if (garageCar.FileGalleryId.HasValue)
            {
                var documents = await _fileBinaryManager.GetAlbumAsync(garageCar.FileGalleryId.Value);

                // The list was already cleared above, so a null album leaves the page showing no
                // documents.
                if (documents is null) return;

                foreach (var document in documents) CarDocsParameters.AddToDocuments(document);
            }
        }

        /// <summary>
        /// Becomes true only after a non-zero id was given and at least one reload has found the
        /// car.
        /// </summary>
        private bool GarageCarLoaded() => _garageCarId != default && _garageCar != null;
    }
}
