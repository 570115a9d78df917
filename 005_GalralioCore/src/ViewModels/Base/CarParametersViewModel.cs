/*
 * Holds a car's descriptive parameters as reactive properties and lets the user pick each one
 * through navigation pages, or restore it from a stored id. The public Fill methods look ids up in
 * dictionary manager data or fetch lists through the common and client managers. FillModel needs
 * Mark set first, and FillGenerationAsync needs Model set first. Select commands narrow their
 * choices with server data for the current Model and Generation, and fall back to full
 * dictionaries or defaults when that data is empty. Changing the mark clears the model, clearing
 * the model clears its dependent parameters, and a successful pick resets the matching Error
 * string to empty.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Managers.Common;
using Galralio.Core.Managers.Client;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Common;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Search.Filter;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Base
{
    public class CarParametersViewModel : BaseViewModel
    {
        private readonly IDictionaryManager _dictionaryManager;
        private readonly ICommonManager _commonManager;
        private readonly IClientManager _clientManager;
        
        /// <summary>
        /// Generations fetched for the current Model by FillAvailableGenerationsAsync; null means
        /// not loaded yet or no model, and it is reset when a different model is picked.
        /// </summary>
        private ConstantModelDto[] _availableGenerations;
        /// <summary>
        /// Built lazily from the dictionary marks on the first SelectMarkAsync and reused on every
        /// later call.
        /// </summary>
        private ConstantModelDto[] _marks;

        public CarParametersViewModel(
            IDictionaryManager dictionaryManager,
            ICommonManager commonManager,
            IClientManager clientManager)
        {
            _dictionaryManager = dictionaryManager;
            _commonManager = commonManager;
            _clientManager = clientManager;
            
            // Every command is created with the same debounceMs of 500 through the shared factory
            // extensions.
            SelectMarkCommand = this.CreateCommandFromTask(SelectMarkAsync, debounceMs: 500); 
            ClearMarkCommand = this.CreateCommandFromAction(ClearMark, debounceMs: 500);
            SelectModelCommand = this.CreateCommandFromTask(SelectModelAsync, debounceMs: 500);
            ClearModelCommand = this.CreateCommandFromAction(ClearModel, debounceMs: 500);
            SelectGenerationCommand = this.CreateCommandFromTask(SelectGenerationAsync, debounceMs: 500);
            ClearGenerationCommand = this.CreateCommandFromAction(ClearGeneration, debounceMs: 500);
            SelectYearOfIssueCommand = this.CreateCommandFromTask(SelectYearOfIssueAsync, debounceMs: 500);
            ClearYearOfIssueCommand = this.CreateCommandFromAction(ClearYearOfIssue, debounceMs: 500);
            SelectEngineVolumeCommand = this.CreateCommandFromTask(SelectEngineVolumeAsync, debounceMs: 500);
            ClearEngineVolumeCommand = this.CreateCommandFromAction(ClearEngineVolume, debounceMs: 500);
            SelectTransmissionTypeCommand = this.CreateCommandFromTask(SelectTransmissionTypeAsync, debounceMs: 500);
            ClearTransmissionTypeCommand = this.CreateCommandFromAction(ClearTransmissionType, debounceMs: 500);
            SelectBodyTypesCommand = this.CreateCommandFromTask(SelectBodyTypesAsync, debounceMs: 500);
            ClearBodyTypesCommand = this.CreateCommandFromAction(ClearBodyTypes, debounceMs: 500);
            SelectEnginesCommand = this.CreateCommandFromTask(SelectEnginesAsync, debounceMs: 500);
            ClearEnginesCommand = this.CreateCommandFromAction(ClearEngines, debounceMs: 500);
        }
        
        [Reactive]
        public ConstantModelDto Mark { get; set; }
        public ICommand SelectMarkCommand { get; }
        public ICommand ClearMarkCommand { get; }
        [Reactive] public string ErrorMark { get; set; }

        [Reactive]
        public DictionaryItemModelDto Model { get; set; }
        public ICommand SelectModelCommand { get; }
        public ICommand ClearModelCommand { get; }
        [Reactive]
        public string ErrorModel { get; set; }
        
        /// <summary>
        /// True only when the generations last fetched for the current Model are non-null and
        /// non-empty.
        /// </summary>
        [Reactive]
        public bool HasGenerations { get; private set; }        
        /// <summary>
        /// The setter is private, so Generation changes only through FillGenerationAsync,
        /// SelectGenerationAsync or ClearGeneration.
        /// </summary>
        [Reactive]
        public ConstantModelDto Generation { get; private set; }
        public ICommand SelectGenerationCommand { get; }
        public ICommand ClearGenerationCommand { get; }

        [Reactive]
        public int? YearOfIssue { get; set; }
        public ICommand SelectYearOfIssueCommand { get; }
        public ICommand ClearYearOfIssueCommand { get; }
        [Reactive] public string ErrorYear { get; set; }

        [Reactive]
        public decimal? EngineVolume { get; set; }
        public ICommand SelectEngineVolumeCommand { get; }
        public ICommand ClearEngineVolumeCommand { get; }
        [Reactive] public string ErrorVolume { get; set; }

        [Reactive]
        public ConstantModelDto TransmissionType { get; set; }
        public ICommand SelectTransmissionTypeCommand { get; }
        public ICommand ClearTransmissionTypeCommand { get; }
        [Reactive] public string ErrorTransmissionType { get; set; }

        [Reactive]
        public ConstantModelDto BodyTypes { get; set; }
        public ICommand SelectBodyTypesCommand { get; }
        public ICommand ClearBodyTypesCommand { get; }

        [Reactive]
        public ConstantModelDto Engine { get; set; }
        public ICommand SelectEnginesCommand { get; }
        public ICommand ClearEnginesCommand { get; }

        /// <summary>
        /// A null id or an id with no matching entry leaves Mark unchanged. Mark is assigned
        /// directly rather than through SetMark, so the model and its dependents are not cleared.
        /// </summary>
        public void FillMark(int? markId)
        {
            if (!markId.HasValue)
            {
                return;
            }
            
            // The null check below covers the case where no dictionary entry has this id.
            var mark = _dictionaryManager.Marks.FirstOrDefault(o => o.Value.Id == markId.Value).Value;
            if (mark != null)
            {
                Mark = mark;
            }
        }
        
        /// <summary>
        /// Returns without change when the id is null, no mark is set, or the mark's model list has
        /// no such id. A null list from the server is treated as empty. Model is assigned directly,
        /// so dependent parameters are left as they are.
        /// </summary>
        public async Task FillModel(int? modelId)
        {
            if (!modelId.HasValue || Mark == null)
            {
                return;
            }

            var models = await _commonManager.GetMarkModels(Mark.Id) ?? Array.Empty<BaseDto>();
            var model = models.FirstOrDefault(o => o.Id == modelId.Value);
            if (model == null)
            {
                return;
            }
            
            Model = new DictionaryItemModelDto { Id = model.Id, Name = model.Name };
        }
        
        /// <summary>
        /// Looks the id up in the local transmissions dictionary; an unknown or null id leaves
        /// TransmissionType unchanged.
        /// </summary>
        public void FillTransmissionType(int? transmissionId)
        {
            if (transmissionId.HasValue)
            {
                var transmission = _dictionaryManager.Transmissions.Data.FirstOrDefault(o => o.Id == transmissionId.Value);
                if (transmission != null)
                {
                    TransmissionType = transmission;
                }
            }
        }
        
        /// <summary>
        /// Generations are always reloaded first, even for a null id, so HasGenerations matches the
        /// current Model. A missing name is taken from the loaded list. For example, id 5 with a
        /// null name and a list holding {5, "II"} sets Generation to {5, "II"}. If 5 is not in the
        /// list, Generation stays unchanged.
        /// </summary>
        public async Task FillGenerationAsync(int? generationId, string name)
        {
            await FillAvailableGenerationsAsync();
            
            if (generationId.HasValue && string.IsNullOrEmpty(name))
            {
                var generation = _availableGenerations?.FirstOrDefault(o => o.Id == generationId.Value);
                if (generation != null)
                {
                    name = generation.Name;
                }
            }
            
            if (generationId.HasValue && !string.IsNullOrEmpty(name))
            {
                Generation = new ConstantModelDto { Id = generationId.Value, Name = name };
            }
        }

        /// <summary>
        /// The cache and flag are reset before the model check, so with no model, or with an empty
        /// result, no list from an earlier model remains.
        /// </summary>
        private async Task FillAvailableGenerationsAsync()
        {
            _availableGenerations = null;
            HasGenerations = false;
            
            var modelId = Model?.Id;
            if (!modelId.HasValue)
            {
                return;
            }

            // The first tuple element is discarded; only the generations array is used.
            var (_, generations) = await _clientManager.GetGenerationsAsync(modelId.Value);
            HasGenerations = generations.NotNullAndAny();
            _availableGenerations = generations;
        }

        /// <summary>
        /// Copies only Id and Name from the dictionary entry into a new ConstantModelDto; a null or
        /// unknown id leaves BodyTypes unchanged.
        /// </summary>
        public void FillBodyTypes(int? bodyTypes)
        {
            if (!bodyTypes.HasValue)
            {
                return;
            }
            
            var dto = _dictionaryManager.BodyTypes.Data.FirstOrDefault(o => o.Id == bodyTypes.Value);
            if (dto == null)
            {
                return;
            }
            
            BodyTypes = new ConstantModelDto { Id = dto.Id, Name = dto.Name };
        }
        
        /// <summary>
        /// Works like FillBodyTypes, but uses the engines dictionary and sets Engine.
        /// </summary>
        public void FillEngine(int? engines)
        {
            if (!engines.HasValue)
            {
                return;
            }
            
            var dto = _dictionaryManager.Engines.Data.FirstOrDefault(o => o.Id == engines.Value);
            if (dto == null)
            {
                return;
            }
            
            Engine = new ConstantModelDto { Id = dto.Id, Name = dto.Name };
        }

        private void ClearMark()
        {
            SetMark(null);
        }

        /// <summary>
        /// The page is given the currently selected mark as its preselected item. A null response,
        /// an empty selection or an item that is not a ConstantModelDto leaves the mark and its
        /// error unchanged.
        /// </summary>
        private async Task SelectMarkAsync()
        {
            // Computed once per view model instance through the null-coalescing assignment.
            _marks ??= _dictionaryManager.Marks.Values.VerifyToArray();
            var currentValue = _marks.FirstOrDefault(o => o.Id == Mark?.Id);

            var response = await NavigationManager.ShowSelectItemPageAsync(new SelectItemPageViewModelNavigationParameter(
                "Марки",
                "Введите марку",
                _marks,
                currentValue));

            var mark = response?.Model.FirstOrDefault() as ConstantModelDto;
            if (mark == null)
            {
                return;
            }

            ErrorMark = string.Empty;
            SetMark(mark);
        }

        /// <summary>
        /// Marks are compared by id, so setting the same mark, or null when no mark is set, keeps
        /// the current model.
        /// </summary>
        private void SetMark(ConstantModelDto mark)
        {
            if (Mark?.Id == mark?.Id)
            {
                // Same mark then nothing change
                return;
            }
            
            // Clear model because it is not valid
            SetModel(null);
            
            Mark = mark;
        }
        
        /// <summary>
        /// Dependent parameters are cleared only when the model becomes null. Setting the same id,
        /// including null over null, does nothing.
        /// </summary>
        private void SetModel(DictionaryItemModelDto model)
        {
            if (Model?.Id == model?.Id)
            {
                // Same model then nothing change
                return;
            }

            // Clear all dependent parameters because they are not valid
            if (model == null)
            {
                // User switched model off
                // Update related parameters
                ClearTransmissionType();
                ClearEngineVolume();
                ClearGeneration();
                ClearYearOfIssue();
                ClearBodyTypes();
                ClearBodyTypes();
                ClearEngines();
            }
            
            Model = model;
        }

        private void ClearModel()
        {
            SetModel(null);
        }

        /// <summary>
        /// Needs a selected mark; the mark's name becomes the page title. Picking the already
        /// selected model returns early, so generation and year survive.
        /// </summary>
        private async Task SelectModelAsync()
        {
            if (Mark?.Id == null)
            {
                return;
            }

            // A null model list from the server is shown as an empty list.
            var models = await _commonManager.GetMarkModels(Mark.Id) ?? Array.Empty<BaseDto>();
            var markName = Mark.Name;
            var currentValue = models.FirstOrDefault(a => a.Id == Model?.Id);

            var response = await NavigationManager.ShowSelectItemPageAsync(new SelectItemPageViewModelNavigationParameter(
                markName, 
                "Введите модель",
                models,
                currentValue));
            var model = response?.Model.FirstOrDefault() as BaseDto;
            if (model == null || Model?.Id == model.Id)
            {
                return;
            }

            ErrorModel = string.Empty;
            // Model is assigned directly instead of through SetModel. A new model therefore resets
            // only the generation cache, the generation and the year, and keeps transmission,
            // volume, body type and engine.
            Model = new DictionaryItemModelDto { Id = model.Id, Name = model.Name };
            _availableGenerations = null;
            HasGenerations = false;
            ClearGeneration();
            ClearYearOfIssue();
        }

        private void ClearGeneration()
        {
            Generation = null;
        }
        
        /// <summary>
        /// Loads generations lazily when they are missing for the current model. It returns without
        /// opening a page when the model has none or no model is set.
        /// </summary>
        private async Task SelectGenerationAsync()
        {
            if (!HasGenerations || _availableGenerations == null)
            {
                // Generations was not loaded for current model
                await FillAvailableGenerationsAsync();
            }

            var generations = _availableGenerations;
            if (!HasGenerations || Model?.Id == null || generations == null)
            {
                return;
            }

            var modelName = Model.Name;
            var currentValue = generations.FirstOrDefault(a => a.Id == Generation?.Id);

            var response = await NavigationManager.ShowSelectItemPageAsync(new SelectItemPageViewModelNavigationParameter(
                modelName, 
                "Введите поколение",
                generations,
                currentValue));

            var parameterValue = response?.Model.FirstOrDefault() as ConstantModelDto;
            // Cancelling or picking the current generation leaves Generation unchanged.
            if (parameterValue == null || Generation?.Id == parameterValue.Id)
            {
                return;
            }

            Generation = parameterValue;
        }
           
        private void ClearYearOfIssue()
        {
            YearOfIssue = null;
        }

        /// <summary>
        /// Needs both model and mark. A generation id of 0 is sent as null, so it counts as no
        /// generation.
        /// </summary>
        private async Task SelectYearOfIssueAsync()
        {
            var markModel = Model;
            var mark = Mark;
            if (markModel == null || mark == null)
            {
                return;
            }
            
            var generationId = Generation?.Id;
            if (generationId == 0)
            {
                generationId = null;
            }
                
            var years = await _commonManager.GetYears(
                markModel.Id,
                mark.Id,
                generationId,
                null,
                null);

            if (years == null || !years.Any())
            {
                // The fallback covers 1990 through the current year inclusive. For example, a
                // current year of 1995 gives Range(1990, 6), which is 1990 to 1995.
                years = Enumerable.Range(1990, DateTime.Now.Year - 1990 + 1).ToArray();
            }
            
            // The from-to page works with nullable doubles, so the integer years are widened.
            var yearsAsDouble = years.Select(o => (double?)o).ToArray();
            var response = await NavigationManager.ShowFromToPageAsync(YearOfIssue, "Год выпуска", yearsAsDouble);
            // The cast drops any fractional part, and a result of 0 is stored as null.
            var year = (int?)response;
            YearOfIssue = year == 0 ? null : year;
            if (year.HasValue)
            {
                ErrorYear = string.Empty;
            }
        }
        
        private void ClearEngineVolume()
        {
            SetEngineVolume(null);
        }

        /// <summary>
        /// A volume of zero is normalised to null, so 0 and "not set" look the same to bindings.
        /// </summary>
        private void SetEngineVolume(decimal? engineVolume)
        {
            EngineVolume = engineVolume == 0 ? null : engineVolume;
        }

        /// <summary>
        /// Candidate volumes come from the server for the current model and generation. When that
        /// list is null or empty, the popular engine volumes constant is used. A null response
        /// leaves the volume and its error untouched.
        /// </summary>
        private async Task SelectEngineVolumeAsync()
        {
            var ids = await ConstUtils.GetCarDataIdsAsync(Model, Generation, (generationId, modelId) => _commonManager.GetVolumes(generationId, modelId));
            if (ids.IsNullOrEmptyCollection())
            {
                ids = ConstantsDictionaries.PopularEngineVolumes;
            }
            var volumes = ids.Select(o => (double?)Convert.ToDouble(o)).ToArray();
            var currentValue = (double?)EngineVolume;
            var volume = await NavigationManager.ShowFromToPageAsync(currentValue, "Объём двигателя", volumes);
            if (volume.HasValue)
            {
                ErrorVolume = string.Empty;
                SetEngineVolume((decimal?)volume);
            }
        }
                            
        private void ClearTransmissionType()
        {
            TransmissionType = null;
        }

        /// <summary>
        /// Server ids only filter the local transmissions dictionary, so an id unknown locally
        /// never appears. When the server returns nothing, every dictionary transmission is
        /// offered.
        /// </summary>
        private async Task SelectTransmissionTypeAsync()
        {
            var ids = await ConstUtils.GetCarDataIdsAsync(Model, Generation, (generationId, modelId) => _commonManager.GetTransmissions(generationId, modelId));
            if (ids.IsNullOrEmpty())
            {
                ids = _dictionaryManager.Transmissions.Data
                    .Select(o => o.Id)
                    .VerifyToArray();
            }

            var result = _dictionaryManager.Transmissions.Data
                .Where(o => ids.Contains(o.Id))
                .ToArray();
            // Whatever SelectItemAsync returns is assigned below, including null.
            // ErrorTransmissionType is reset only for a non-null result.
            var transmissionType = await ConstUtils.SelectItemAsync(NavigationManager, "Тип коробки передач", result, TransmissionType);
            if (transmissionType != null)
            {
                ErrorTransmissionType = string.Empty;
            }
            TransmissionType = transmissionType;
        }

        /// <summary>
        /// Offers body types filtered the same way as transmissions, through the dedicated body
        /// type page. The page gets the current body type id, the allowed ids and two true flags.
        /// </summary>
        private async Task SelectBodyTypesAsync()
        {
            var ids = await ConstUtils.GetCarDataIdsAsync(Model, Generation, (generationId, modelId) => _commonManager.GetBodyTypes(generationId, modelId));
            if (ids.IsNullOrEmpty())
            {
                ids = _dictionaryManager.BodyTypes.Data
                    .Select(o => o.Id)
                    .VerifyToArray();
            }

            var result = _dictionaryManager.BodyTypes.Data
                .Where(o => ids.Contains(o.Id))
                .ToArray();
            var parameter = new SelectBodyTypePageViewModelNavigationParameter(
                new[] { BodyTypes?.Id }.VerifyToArray(), 
                result.VerifyToIdsArray(),
                true,
                true);

            var response = await NavigationManager.NavigateAsync<SelectBodyTypePageViewModel, SelectBodyTypePageViewModelNavigationParameter, NavigationResult<int[]>>(parameter);
            // A null or empty result clears BodyTypes. Otherwise only the first returned id is
            // resolved, through FillBodyTypes.
            if (response == null || response.Model == null || !response.Model.Any())
            {
                ClearBodyTypes();
                return;
            }
            
            FillBodyTypes(response.Model[0]);
        }

        private void ClearBodyTypes()
        {
            BodyTypes = null;
        }
        
        /// <summary>
        /// Filters engine types the same way as transmissions. The result is assigned even when
        /// null, and this parameter has no error property to reset.
        /// </summary>
        private async Task SelectEnginesAsync()
        {
            var ids = await ConstUtils.GetCarDataIdsAsync(Model, Generation, (generationId, modelId) => _commonManager.GetEngineTypes(generationId, modelId));
            if (ids.IsNullOrEmpty())
            {
                ids = _dictionaryManager.Engines.Data
                    .Select(o => o.Id)
                    .VerifyToArray();
            }

            var result = _dictionaryManager.Engines.Data
                .Where(o => ids.Contains(o.Id))
                .ToArray();
            var engine = await ConstUtils.SelectItemAsync(NavigationManager, "Тип двигателя", result, Engine); 
            Engine = engine;
        }

        private void ClearEngines()
        {
            Engine = null;
        }
    }
}
