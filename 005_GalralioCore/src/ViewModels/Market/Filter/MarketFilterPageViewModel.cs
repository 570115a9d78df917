/*
 * Edits a market search filter. Prepare takes the model passed in as the working model and keeps a
 * baseline copy. InitializeAsync refreshes dictionaries when needed, loads the server's filter
 * dictionary and pushes the model's values into the item view models. Every change reported by an
 * item goes through OnFilterChanged, which rebuilds the model from all items; a change to a
 * required item also starts a dictionary reload that narrows the options of dependent items. Apply
 * either returns the model through Result and closes the page, or marks the first invalid item.
 * Clear resets every item after the user confirms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Helpers;
using Galralio.Core.Common.Reactive;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Gateway;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Common.Filters;
using Galralio.Core.ViewModels.Controls;
using Galralio.Core.ViewModels.Search.Filter;
using System.Windows.Input;
using Galralio.Core.Common.Logger;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Account;
using Galralio.Core.Managers.Common;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Managers.Tariffs;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Dto.Market;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestRequests;
using Galralio.Core.Models.RestResponses.Common;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Market.Filter.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Market.Filter
{
    public class MarketFilterPageViewModel
        : BasePageViewModel<MarketFilterPageNavigationParameter, MarketFilterPageNavigationResult>,
            IAutotekaFilterDescriptionViewModel
    {
        /// <summary>
        /// Dialog key for the confirmation shown when test requests have run out.
        /// </summary>
        private const string MarketTestOver = "market_test_over";
        
        private readonly ICommonGateway _commonGateway;
        private readonly ICommonManager _commonManager;
        private readonly IDialogsService _dialogsService;
        private readonly ISettingsService _settingsService;
        private readonly IAccountManager _accountManager;
        private readonly IDictionaryManager _dictionaryManager;
        private readonly ITariffsManager _tariffManager;

        /// <summary>
        /// Holds the filters created through CreateFilter (Region, Sources, OnlyAutoteka). These
        /// read and write the model themselves through FillFromAsync and FillTo. All other items
        /// are mapped field by field in InitFilterAsync and BuildFilterModel.
        /// </summary>
        private List<IFilterMarketViewModel> _filters = new List<IFilterMarketViewModel>();

        /// <summary>
        /// Holds the members of _filters that implement IFilterRestricted; it is filled in
        /// CreateFilter and cleared with _filters.
        /// </summary>
        private List<IFilterRestricted> _restrictedFilters = new List<IFilterRestricted>();

        /// <summary>
        /// Baseline taken in Prepare before any edit. ClearAdvertIdIfCarModelChanged compares mark
        /// and model against it.
        /// </summary>
        private GetMarketRequestParametersDto _defaultFilterModel;
        /// <summary>
        /// The latest server answer describing which marks, models, years, engines and other values
        /// are available for the current selection. It stays null until the first reload.
        /// </summary>
        private FilterDictionaryModelDto _filterDictionary;
        /// <summary>
        /// Last reload started by OnFilterChanged. SelectBrandAsync awaits it after setting a
        /// brand. It starts completed, so awaiting it before any reload returns at once.
        /// </summary>
        private Task _filterDictionaryReload = Task.CompletedTask;

        /// <summary>
        /// Working model that Apply returns. BuildFilterModel overwrites it from the item view
        /// models on every change.
        /// </summary>
        private GetMarketRequestParametersDto _filterModel;

        public MarketFilterPageViewModel(
            IDictionaryManager dictionaryManager,
            IDialogsService dialogsService,
            ISettingsService settingsService,
            ICommonManager commonManager,
            ICommonGateway commonGateway,
            IAccountManager accountManager,
            ITariffsManager tariffsManager)
        {
            _dictionaryManager = dictionaryManager;
            _dialogsService = dialogsService;
            _settingsService = settingsService;
            _commonManager = commonManager;
            _commonGateway = commonGateway;
            _settingsService = settingsService;
            _accountManager = accountManager;
            _tariffManager = tariffsManager;
            // Clear, Apply and the test-requests dialog are built with DebounceReactiveCommand;
            // the two Autoteka commands use CreateCommandFromTask.
            ShowAutotekaFilterCommand = this.CreateCommandFromTask(ShowAutotekaFilterAsync);
            ClearFilterCommand = DebounceReactiveCommand.Create(ClearAsync);
            ApplyCommand = DebounceReactiveCommand.Create(ApplyAsync);
            ChangeIsAdsOnlyWithAutotekaCommand = this.CreateCommandFromTask(ChangeIsAdsOnlyWithAutotekaAsync);
            TestRequestsMessageCommand = DebounceReactiveCommand.Create(TestRequestsMessageAsync);

            // Builds every item view model here, so Prepare, InitializeAsync and the change
            // handlers can use them without null checks.
            InitializeProperties();

            // The page stays busy until InitializeAsync finishes filling the filter.
            MainContentState.IsBusy = true;
        }

        public ICommand ClearFilterCommand { get; }

        public ICommand ApplyCommand { get; }

        public ICommand ChangeIsAdsOnlyWithAutotekaCommand { get; }
        
        public ICommand TestRequestsMessageCommand { get; } 

        /// <summary>
        /// Set in Prepare. When true, ApplyAsync and ClearAsync show the test-requests dialog
        /// instead of acting (see ActionIsNotAvailable).
        /// </summary>
        public bool IsFilterBlocked { get; private set; }
        
        /// <summary>
        /// True only when the filter is blocked and the user can buy a tariff. Together with IsDemo
        /// it switches the buttons to the sign-in flow.
        /// </summary>
        public bool BlockedMessageVisible { get; private set; }

        /// <summary>
        /// Shows the sign-in or register label only when the demo user sees the blocked message; in
        /// every other case it shows the apply label.
        /// </summary>
        public string ApplyText
        {
            get
            {
                return IsDemo && BlockedMessageVisible ? "Войти или зарегистрироваться" : "Применить";
            }
        }

        /// <summary>
        /// Set by ApplyAsync to the first item, in a fixed order, that fails validation. It is
        /// reset to null on every invalid apply.
        /// </summary>
        [Reactive]
        public object NotValidObject { get; set; }

        /// <summary>
        /// Demo users are told to sign in; everyone else is told to connect a paid tariff.
        /// </summary>
        public string AttentionMessage
        {
            get
            {
                return IsDemo
                    ? "Это тестовый режим. Для доступа к фильтрации вам необходимо авторизоваться"
                    : "Это тестовый режим, для доступа к фильтрации, вам\u00A0необходимо подключить платный тариф";
            }
        }

        [Reactive]
        public ConstantModelItemsFilterItemViewModel Brand { get; private set; }

        [Reactive]
        public ModelAndGenerationFilterItemViewModel ModelsAndGenerations { get; private set; }

        [Reactive]
        public DictionaryModelItemsFilterItemViewModel Modifications { get; private set; }

        [Reactive]
        public ConstantModelItemsFilterItemViewModel Years { get; private set; }

        [Reactive]
        public ConstantModelItemsFilterItemViewModel TransmissionType { get; private set; }

        [Reactive]
        public ConstantModelItemsFilterItemViewModel EngineType { get; private set; }

        [Reactive]
        public ConstantModelItemsFilterItemViewModel BodyType { get; private set; }

        [Reactive]
        public MarketAdvertTypeFilterItemViewModel AdvertType { get; private set; }

        [Reactive]
        public bool IsAutotekaFilterEnabled { get; private set; }

        [Reactive]
        public bool IsOnlyAdsWithAutoteka { get; set; }

        [Reactive]
        public RegionFilterItemViewModel Region { get; private set; }

        [Reactive]
        public SourcesFilterItemViewModel Sources { get; private set; }

        [Reactive]
        public MinMaxFilterItemViewModel<int?> DaysOnSale { get; private set; }

        [Reactive]
        public MinMaxFilterItemViewModel<int?> Price { get; private set; }

        [Reactive]
        public MinMaxFilterItemViewModel<int?> Mileage { get; private set; }

        [Reactive]
        public OwnersCountFilterViewModel OwnersCount { get; private set; }

        [Reactive]
        public ToggleControlBaseDtoViewModel HandDrive { get; private set; }

        [Reactive]
        public ConstantModelItemsFilterItemViewModel SellerType { get; private set; }

        [Reactive]
        public ConstantModelItemsFilterItemViewModel WheelDrive { get; private set; }

        [Reactive]
        public ConstantModelItemsFilterItemViewModel EngineVolume { get; private set; }

        [Reactive]
        public ConstantModelItemsFilterItemViewModel PowerEngine { get; private set; }

        [Reactive]
        public bool IsAutotekaFilterAvailable { get; set; }

        [Reactive]
        public string AutotekaFiltersDescription { get; set; }

        [Reactive]
        public int SelectedAutotekaFiltersCount { get; set; }

        /// <summary>
        /// Created through CreateFilter, so it fills itself from and to the model, and ClearAsync
        /// resets it with the other items.
        /// </summary>
        protected OnlyAutotekaFilterViewModel OnlyAutoteka { get; private set; }

        public ICommand ShowAutotekaFilterCommand { get; }

        /// <summary>
        /// Passes the page itself as the change source. OnFilterChanged reloads the dictionary only
        /// when the source is a required BaseFilterItemViewModel.
        /// </summary>
        public void OnAutotekaFilterChanged()
        {
            OnFilterChanged(this);
        }

        /// <summary>
        /// Must run before InitializeAsync. The working model and the baseline are both taken here,
        /// before the user edits anything.
        /// </summary>
        public override void Prepare(MarketFilterPageNavigationParameter parameter)
        {
            _filterModel = parameter.Parameters.CloneByJson();
            _defaultFilterModel = _filterModel.CloneByJson();

            // Blocking needs both a free tariff and a request for the demo market only. The
            // blocked message needs purchases to be enabled as well.
            IsFilterBlocked = ConstUtils.IsFreeTariff(SettingsService) && parameter.OnlyDemoMarket;
            BlockedMessageVisible = IsFilterBlocked && SettingsService.UserInfo.IsPurchaseEnable();
            AutotekaUtils.SetShowAutotekaFilter(SettingsService, this);

            // IsDemo is only changed when UserInfo and its TariffId are present; otherwise it
            // keeps its previous value.
            if (SettingsService.UserInfo?.TariffId is { } tariffId)
            {
                IsDemo = tariffId == 43;
            }

            // When this stays false, ChangeIsAdsOnlyWithAutotekaAsync opens the mock page instead
            // of toggling the flag.
            IsAutotekaFilterEnabled = IsDemo || SettingsService.UserInfo?.EnableAutotekaFeed == true;
        }

        /// <summary>
        /// The busy flag is cleared only after the filter has been filled. An exception from
        /// InitFilterAsync skips that line.
        /// </summary>
        public override Task InitializeAsync()
        {
            return ExecutionStateWrapper.WrapAsync(async () =>
            {
                await base.InitializeAsync();

                await InitFilterAsync();

                MainContentState.IsBusy = false;
            });
        }

        private async Task InitFilterAsync()
        {
            // If a needed dictionary update fails, the method returns before filling anything, and
            // the items keep the state they got in InitializeProperties.
            var needUpdate = _dictionaryManager.NeedUpdate();
            var success = true;

            if (needUpdate) success = await _dictionaryManager.UpdateAsync();

            if (!success) return;

            // Throws when Prepare produced no model, since every later step reads it.
            var filterModel =
                _filterModel ?? throw new ArgumentNullException("filterModel should not be null in the MarketFilterPageViewModel");

            // The self-filling filters read the model concurrently.
            await Task.WhenAll(_filters.Select(f => f.FillFromAsync(filterModel)));

            // The reload must come first: it fills the dictionary-dependent items (brand, models,
            // years, body, transmission, engines) together with their selections. The remaining
            // items below are then set straight from the model. Like every programmatic set here
            // they pass false for the first flag, where the pickers pass true.
            await ReLoadFilterDictionaryAsync();

            Price.SetValues(_filterModel.MinPrice, _filterModel.MaxPrice, false, false);
            Mileage.SetValues(_filterModel.MinMileage, _filterModel.MaxMileage, false, false);
            WheelDrive.SetSelectedItems(_filterModel.DriveIds.VerifyToArray(), false, false);
            HandDrive.SetSelectedItem(_filterModel.Wheel);
            OwnersCount.SetSelectedItem(_filterModel.OwnersCountMin, _filterModel.OwnersCountMax);
            SellerType.SetSelectedItems(_filterModel.SellerTypeList, false, false);
            DaysOnSale.SetValues(_filterModel.MinSaleDays, _filterModel.MaxSaleDays, false, false);
            AdvertType.SetSelectedValue(_filterModel.AdvertType, false, false);
            
            // Sets the Autoteka filters description from the loaded model.
            AutotekaUtils.SetAutotekaFiltersDescription(this, _filterModel);
        }

        /// <summary>
        /// Asks the server which values are available for the current mark, model, generations and
        /// years, then applies the answer to the items. The busy flag is cleared in finally, so a
        /// failed request still releases the page. The exception itself still reaches the caller;
        /// OnFilterChanged starts this method without awaiting it.
        /// </summary>
        private async Task ReLoadFilterDictionaryAsync()
        {
            if (_filterModel == null) return;

            try
            {
                MainContentState.IsBusy = true;
                var request = new GetFilterDictionaryRequest
                {
                    MarkId = _filterModel.MarkId,
                    ModelId = _filterModel.ModelId,
                    GenerationIdList = _filterModel.GenerationIds,
                    Years = _filterModel.Years
                };
                // Log marker written before every dictionary request.
                logger.InformationEx("LORVITRA-9779");

                var filterDictionary = await _commonManager.GetFilterDictionaryAsync(request);
                _filterDictionary = filterDictionary;

                UpdateFilterDictionary();

                // Dependent items become usable only once the brand is valid. ModelsAndGenerations
                // starts as unavailable in InitializeProperties.
                ModelsAndGenerations.IsAvailable = Brand.GetIsValid();
                Years.IsAvailable = Brand.GetIsValid();
                TransmissionType.IsAvailable = Brand.GetIsValid();
                BodyType.IsAvailable = Brand.GetIsValid();
            }
            finally
            {
                MainContentState.IsBusy = false;
            }
        }

        /// <summary>
        /// Brand goes first so the mark selection is narrowed before the other items are refreshed.
        /// The model is not rebuilt here; every item's selection is restored from _filterModel.
        /// </summary>
        private void UpdateFilterDictionary()
        {
            UpdateBrand();
            // Volume items get their list index as Id and the volume as Value, so they are matched
            // by Value. Example: Volumes [1.6, 2.0] give ids 0 and 1, and a model with Volumes
            // [2.0] selects the item with id 1. BuildFilterModel reads Value back.
            EngineVolume.SetItems(_filterDictionary?.Volumes?.Select((model, index) =>
                new ConstantModelDto { Id = index, Value = model, Name = model.ToString() }));
            EngineVolume.SetSelectedItems(item => _filterModel.Volumes?.Contains((double)item.Value) is true,
                false, false);

            // Body and transmission lists are cut down to the ids the dictionary reports. An empty
            // or missing list keeps the full list from the dictionary manager.
            UpdateConstantModelItemsWithAvailableItems(BodyType, _filterModel.BodyTypes, _dictionaryManager.BodyTypes.Data,
                _filterDictionary.BodyTypes);
            UpdateConstantModelItemsWithAvailableItems(TransmissionType, _filterModel.TransmissionIds, _dictionaryManager.Transmissions.Data,
                _filterDictionary.Transmissions);

            // Drops selected engines that are no longer available. When the dictionary has no
            // engine list, all known engine ids count as available. Example: model Engines [1, 4]
            // with dictionary Engines [1, 2] leaves [1].
            var enginesId = _filterModel.Engines.VerifyToArray().Intersect(
                    (_filterDictionary.Engines ??
                    _dictionaryManager.Engines.Data.VerifyToIdsArray()).VerifyToArray())
                .VerifyToArray();
            UpdateConstantModelItemsWithAvailableItems(EngineType, enginesId, _dictionaryManager.Engines.Data,
                _filterDictionary.Engines);

            // Years come only from the dictionary, with Id equal to the year. A missing list keeps
            // the current items.
            UpdateConstantModelItems(Years, _filterModel.Years, _filterDictionary.Years?.Select(year => new ConstantModelDto { Id = year, Name = year.ToString() }));
            
            // Power items use the power as both Id and Value, so the model's Powers are matched as
            // ids.
            PowerEngine.SetItems(_filterDictionary.Powers?.Select(model =>
                new ConstantModelDto { Id = model, Value = model, Name = model.ToString() }));
            PowerEngine.SetSelectedItems(_filterModel.Powers, false, false);

            // Assigning Models is the change that the callback in SelectBrandAsync waits for.
            ModelsAndGenerations.Models = _filterDictionary.Models;
            ModelsAndGenerations.UpdateSelectedItemsFromFilterDictionary(_filterModel.ModelId.VerifyToArray(),
                _filterModel.GenerationIds.VerifyToArray(), false, false);

            Modifications.SetItems(_filterDictionary.Modifications);
            Modifications.SetSelectedItems(_filterModel.ModificationId.VerifyToArray(), false, false);

            // Re-evaluated here because the reload may have changed the model and engine
            // selections.
            CheckAvailableItems();

            return;

            // A null item list keeps the items already shown, while the selection is still
            // reapplied.
            void UpdateConstantModelItems(ConstantModelItemsFilterItemViewModel itemsFilterItemViewModel,
                IEnumerable<int> selectedIds, IEnumerable<ConstantModelDto> items)
            {
                itemsFilterItemViewModel.SetItems(items ?? itemsFilterItemViewModel.Items);
                itemsFilterItemViewModel.SetSelectedItems(selectedIds, false, false);
            }

            // Narrows items to the available ids when any are given. When exactly one item is
            // left, it is selected whatever selectedIds held. Example: availableIds [3] leaves
            // only item 3, and 3 becomes selected.
            void UpdateConstantModelItemsWithAvailableItems(ConstantModelItemsFilterItemViewModel itemsFilterItemViewModel, IEnumerable<int> selectedIds,
                IEnumerable<ConstantModelDto> items, IEnumerable<int> availableIds)
            {
                var idsArray = availableIds.VerifyToArray();
                
                if (idsArray.NotNullAndAny())
                {
                    items = items.Where(item => idsArray.Contains(item.Id))
                        .ToArray();
                }

                itemsFilterItemViewModel.SetItems(items);

                if (items.Count() == 1)
                {
                    selectedIds = items.VerifyToIdsArray();
                }
                
                itemsFilterItemViewModel.SetSelectedItems(selectedIds, false, false);
            }

            // The model holds at most one mark. When the dictionary lists marks, both the
            // selection and the choices are cut to that list. Example: MarkId 5 with dictionary
            // Marks [1, 2] leaves no mark selected.
            void UpdateBrand()
            {
                var selectedMarksId = Array.Empty<int>();

                if (_filterModel.MarkId.HasValue)
                {
                    selectedMarksId = _filterModel.MarkId.VerifyToArray();
                }

                var filteredMarks = _dictionaryManager.Marks.Values.ToArray();
            
                if (_filterDictionary.Marks is not null)
                {
                    selectedMarksId = selectedMarksId.Intersect(_filterDictionary.Marks).VerifyToArray();
                    
                    filteredMarks = filteredMarks
                        .Where(item => _filterDictionary.Marks?.Contains(item.Id) == true)
                        .ToArray();
                }
                
                UpdateConstantModelItems(
                    Brand,
                    selectedMarksId,
                    filteredMarks);
                
            }
        }

        /// <summary>
        /// Runs only when the action is allowed. It rebuilds the model, then either reports the
        /// first invalid item or returns the model and closes the page.
        /// </summary>
        private async Task ApplyAsync()
        {
            if (await ActionIsNotAvailable())
            {
                return;
            }
            
            // The event is sent before validation, so it is also sent for attempts that fail it.
            ClickstreamProvider.Instance.Send(new LorvitraMarketFiltersApplyV0());
            
            BuildFilterModel();

            // A null model skips validation and is returned as the result as is.
            if (_filterModel != null && !_filterModel.IsValid())
            {
                var itemViewModels = new BaseFilterItemViewModel[]
                {
                    Region,
                    Sources,
                    Brand,
                    ModelsAndGenerations,
                    Years,
                    Price,
                    Mileage,
                    TransmissionType,
                    EngineVolume,
                    PowerEngine,
                    BodyType,
                    WheelDrive,
                    DaysOnSale,
                    AdvertType,
                    EngineType
                };

                // Cleared first so an item that is now valid stays unmarked. The loop still
                // validates every item, but only the first failure is kept.
                NotValidObject = null;

                foreach (var item in itemViewModels)
                {
                    item.ValidateIfNeeded();

                    if (!item.IsValid && NotValidObject == null)
                    {
                        NotValidObject = item;
                    }
                }

                return;
            }

            // Result has to be set before closing so that navigation hands it back to the caller.
            Result = new MarketFilterPageNavigationResult(_filterModel);

            await CloseCommand.ExecuteAsync(null);
        }

        /// <summary>
        /// Throws when Prepare has not produced a model. The self-filling filters write first, and
        /// the field-by-field assignments below then overwrite the fields they set.
        /// </summary>
        private void BuildFilterModel()
        {
            if (_filterModel == null)
            {
                throw new NullReferenceException("Filter model cannot be null");
            }
            
            foreach (var filter in _filters)
            {
                filter.FillTo(_filterModel);
            }

            _filterModel.MinPrice = Price.SelectedMinValue;
            _filterModel.MaxPrice = Price.SelectedMaxValue;
            _filterModel.MinSaleDays = DaysOnSale.SelectedMinValue;
            _filterModel.MaxSaleDays = DaysOnSale.SelectedMaxValue;
            _filterModel.OwnersCountMin = OwnersCount.GetMinMax().countMin;
            _filterModel.OwnersCountMax = OwnersCount.GetMinMax().countMax;
            _filterModel.MinMileage = Mileage.SelectedMinValue;
            _filterModel.MaxMileage = Mileage.SelectedMaxValue;
            _filterModel.Volumes = EngineVolume.SelectedItems?.Select(model => model.Value).Cast<double>().ToArray();
            _filterModel.Powers = PowerEngine.SelectedItems.VerifyToIdsArray();
            _filterModel.DriveIds = WheelDrive.SelectedItems.VerifyToIdsArray();
            _filterModel.SellerTypeList = SellerType.SelectedItems.VerifyToIdsArray();
            _filterModel.Wheel = HandDrive.SelectedItem.Item?.Id;
            // Only the first selected model is kept. Generations are kept only when a model is set
            // and are null otherwise. Only the first selected mark is kept.
            _filterModel.ModelId = ModelsAndGenerations.SelectedModels.VerifyToIdsArray().Select(id => (int?)id).FirstOrDefault();
            _filterModel.GenerationIds = _filterModel.ModelId.HasValue
                ? ModelsAndGenerations.SelectedGenerations?.VerifyToIdsArray()
                : null;
            _filterModel.MarkId = Brand.SelectedItems?.FirstOrDefault()?.Id;

            // Must run after MarkId and ModelId are written, because it compares them with the
            // baseline.
            ClearAdvertIdIfCarModelChanged();

            _filterModel.Years = Years.SelectedItems.VerifyToIdsArray();
            _filterModel.CarState = "used"; // на данный момент поиск только БУ авто,
            _filterModel.AdvertType = AdvertType.GetSelectedValue();
            _filterModel.TransmissionIds = TransmissionType.SelectedItems.VerifyToIdsArray();
            _filterModel.Engines = EngineType.SelectedItems.VerifyToIdsArray();
            _filterModel.BodyTypes = BodyType.SelectedItems.VerifyToIdsArray();
            _filterModel.OnlyAutoteka = IsOnlyAdsWithAutoteka;
            _filterModel.ModificationId = Modifications.SelectedItems?.FirstOrDefault()?.Id;
        }

        /// <summary>
        /// Clears AdvertId when the mark or the model differs from the baseline. Example: baseline
        /// mark 5 and model 10, user picks model 11, so AdvertId becomes null. Because the same
        /// model object is edited, AdvertId stays null even if the user switches back to model 10.
        /// </summary>
        private void ClearAdvertIdIfCarModelChanged()
        {
            if (_filterModel is not { } filterModel || _defaultFilterModel is not { } defaultFilterModel)
            {
                return;
            }

            var isModelIdChanged = filterModel.ModelId != defaultFilterModel.ModelId ||
                                   filterModel.MarkId != defaultFilterModel.MarkId;

            if (isModelIdChanged)
            {
                filterModel.AdvertId = null;
            }
        }

        /// <summary>
        /// Runs only when the action is allowed, and only after the user confirms in the dialog;
        /// cancelling leaves every item unchanged.
        /// </summary>
        private async Task ClearAsync()
        {
            if (await ActionIsNotAvailable())
            {
                return;
            }

            ClickstreamProvider.Instance.Send(new LorvitraMarketFiltersClearV0());

            if (!await _dialogsService.NewConfirmAsync(
                "w2c162ac-dc90-41a3-a3a4-483c93d1a9a4",
                "Вы уверены, что хотите очистить все фильтры?",
                null,
                "Очистить",
                null,
                "Отмена"))
            {
                return;
            }

            // The closing ReLoadFilterDictionaryAsync clears this flag in its finally block.
            MainContentState.IsBusy = true;

            // The list also includes the self-filling filters and the items without a change
            // action. A null command is skipped.
            var viewModels = new ICommand[] {
                Region.ClearCommand,
                Sources.ClearCommand,
                OnlyAutoteka.ClearCommand,
                Brand.ClearCommand,
                ModelsAndGenerations.ClearCommand,
                Years.ClearCommand,
                Price.ClearCommand,
                Mileage.ClearCommand,
                TransmissionType.ClearCommand,
                EngineVolume.ClearCommand,
                PowerEngine.ClearCommand,
                BodyType.ClearCommand,
                WheelDrive.ClearCommand,
                HandDrive.ClearCommand,
                OwnersCount.ClearCommand,
                SellerType.ClearCommand,
                DaysOnSale.ClearCommand,
                AdvertType.ClearCommand,
                EngineType.ClearCommand
            };

            // While this flag is set, OnFilterChanged still rebuilds the model for any reported
            // change but does not reload. A single reload then runs after the toast.
            _isClearMode = true;
            viewModels.InvokeForEach(item =>
            {
                item?.Execute(null);
            });
            
            // Clears the Autoteka part of the model and the page state.
            AutotekaUtils.ClearFilter(_filterModel, this);

            _isClearMode = false;

            await _dialogsService.ToastAsync("Параметры сброшены");
            await ReLoadFilterDictionaryAsync();
        }

        private bool _isClearMode;

        /// <summary>
        /// The button text depends on whether the user can buy a tariff; either way the action
        /// opens the tariffs page.
        /// </summary>
        private Task TestRequestsMessageAsync()
        {
            return _dialogsService.NewConfirmAsync(MarketTestOver, "Тестовые запросы закончились",
                "Чтобы продолжить пользоваться рынком, необходимо подключить тариф",
                _settingsService.UserInfo.IsPurchaseEnable() ? "Подключить тариф" : "Написать в чат поддержки",
                ShowTariffsAsync, null)! ;
        }

        private Task ShowTariffsAsync() => NavigationManager.ShowTariffsPageAsync();

        /// <summary>
        /// Volume and power stay enabled only while the model selection is valid and the engine
        /// selection is not exactly the single id 4. Example: [4] disables them; [4, 1] or no
        /// engine selected leaves them enabled.
        /// </summary>
        private void CheckAvailableItems()
        {
            var allowEngineSetings = ModelsAndGenerations.GetIsValid();

            if (EngineType.SelectedItems?.Count() == 1 && allowEngineSetings)
            {
                allowEngineSetings = EngineType.SelectedItems?.FirstOrDefault()?.Id != 4;
            }

            EngineVolume.IsEnabled = PowerEngine.IsEnabled = allowEngineSetings;
        }

        /// <summary>
        /// The demo check runs first and starts authorization. For a blocked non-demo user, the
        /// dialog command is started without awaiting it. In both cases the caller stops.
        /// </summary>
        private async Task<bool> ActionIsNotAvailable()
        {
            if (IsDemo && BlockedMessageVisible)
            {
                await AuthorizeFromDemoAsync();
                return true;
            }
            
            if (IsFilterBlocked)
            {
                TestRequestsMessageCommand.Execute(null);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Clears both lists first so a repeated call does not register filters twice. Items start
        /// with the full dictionary lists, which the reloads later narrow.
        /// </summary>
        private void InitializeProperties()
        {
            _filters.Clear();
            _restrictedFilters.Clear();

            Region = CreateFilter(() => new RegionFilterItemViewModel(
                () => SelectRegionAsync(),
                _dictionaryManager.Radius.Data,
                _commonGateway));

            Sources = CreateFilter(() => new SourcesFilterItemViewModel(_dictionaryManager, SelectSourcesAsync));

            OnlyAutoteka = CreateFilter(() => new OnlyAutotekaFilterViewModel(this));

            // Required items (Brand, ModelsAndGenerations, Years, TransmissionType, BodyType,
            // AdvertType) are the ones whose changes trigger a dictionary reload in
            // OnFilterChanged.
            Brand = new ConstantModelItemsFilterItemViewModel("Марка", "Марка и модель", SelectBrandAsync)
            {
                IsRequired = true
            };

            ModelsAndGenerations = new ModelAndGenerationFilterItemViewModel(SelectModelsAsync)
                { IsAvailable = false, IsRequired = true, AllowMultiSelectModels = false };

            Modifications = new DictionaryModelItemsFilterItemViewModel("Модификации", null, SelectModificationsAsync)
                { HideWhenItemsIsNullOrEmpty = true };

            Years = new ConstantModelItemsFilterItemViewModel("Год выпуска", null, SelectYearAsync)
                {
                    IsRequired = true,
                    EmptyStateMessage =
                        "К сожалению, данные не найдены, а\u00A0без\u00A0них мы не сможем сформировать рынок авто. Обратитесь в чат поддержки за более подробной информацией"
                };

            Price = new MinMaxFilterItemViewModel<int?>("Цена, ₽", null, null, null, "от", "до");
            Mileage = new MinMaxFilterItemViewModel<int?>("Пробег, км", null, null, null, "от", "до");

            TransmissionType = new ConstantModelItemsFilterItemViewModel("Тип коробки передач", null,
                SelectTransmissionTypeAsync) { IsRequired = true };
            EngineType = new ConstantModelItemsFilterItemViewModel("Тип двигателя", null, SelectEngineTypeAsync);
            EngineVolume = new ConstantModelItemsFilterItemViewModel("Объём двигателя, л", "Объём двигателя",
                SelectEngineVolumeAsync);
            PowerEngine = new ConstantModelItemsFilterItemViewModel("Мощность двигателя", "Мощность двигателя",
                SelectPowerEngineAsync);
            BodyType = new ConstantModelItemsFilterItemViewModel("Тип кузова", null, SelectBodyTypeAsync)
                { IsRequired = true };
            WheelDrive = new ConstantModelItemsFilterItemViewModel("Привод", null, SelectWheelDriveAsync);

            HandDrive = new ToggleControlBaseDtoViewModel("Руль", "Любой", ConstantsDictionaries.SteeringWheels);
            OwnersCount = new OwnersCountFilterViewModel("Максимум владельцев по ПТС", "Любое", _dictionaryManager.OwnersCount.Data);
            SellerType = new ConstantModelItemsFilterItemViewModel("Тип продавца", null, SelectSellerTypeAsync);
            DaysOnSale = new MinMaxFilterItemViewModel<int?>("Дней в продаже", null, null, null, "от", "до");
            AdvertType = new MarketAdvertTypeFilterItemViewModel(SelectAdvertTypeAsync) { IsRequired = true };

            Brand.SetItems(_dictionaryManager.Marks.Values);
            Sources.SetItems(ConstantsDictionaries.MarketAdvertSourcesDictionary);
            BodyType.SetItems(_dictionaryManager.BodyTypes.Data);
            EngineType.SetItems(_dictionaryManager.Engines.Data);
            TransmissionType.SetItems(_dictionaryManager.Transmissions.Data);
            WheelDrive.SetItems(_dictionaryManager.Drives.Data);
            SellerType.SetItems(_dictionaryManager.SellerTypes.Data);

            // Modifications and OnlyAutoteka get no change action here.
            Region.SetActionForCatchChanges(OnFilterChanged);
            Sources.SetActionForCatchChanges(OnFilterChanged);
            Brand.SetActionForCatchChanges(OnFilterChanged);
            ModelsAndGenerations.SetActionForCatchChanges(OnFilterChanged);
            EngineType.SetActionForCatchChanges(OnFilterChanged);
            Years.SetActionForCatchChanges(OnFilterChanged);
            Price.SetActionForCatchChanges(OnFilterChanged);
            Mileage.SetActionForCatchChanges(OnFilterChanged);
            TransmissionType.SetActionForCatchChanges(OnFilterChanged);
            EngineVolume.SetActionForCatchChanges(OnFilterChanged);
            PowerEngine.SetActionForCatchChanges(OnFilterChanged);
            BodyType.SetActionForCatchChanges(OnFilterChanged);
            WheelDrive.SetActionForCatchChanges(OnFilterChanged);
            HandDrive.SetActionForCatchChanges(OnFilterChanged);
            OwnersCount.SetActionForCatchChanges(OnFilterChanged);
            SellerType.SetActionForCatchChanges(OnFilterChanged);
            DaysOnSale.SetActionForCatchChanges(OnFilterChanged);
            AdvertType.SetActionForCatchChanges(OnFilterChanged);
        }

        /// <summary>
        /// Registers the created filter in _filters, and in _restrictedFilters when it implements
        /// IFilterRestricted, so init, build and clear all include it.
        /// </summary>
        private T CreateFilter<T>(Func<T> creator) where T : IFilterMarketViewModel
        {
            var result = creator.Invoke();
            _filters.Add(result);

            if (result is IFilterRestricted filterRestricted)
            {
                _restrictedFilters.Add(filterRestricted);
            }

            return result;
        }

        /// <summary>
        /// Every change rebuilds the whole model. A required item starts a reload that is not
        /// awaited; the task is kept for SelectBrandAsync. CheckAvailableItems runs now on the
        /// current selections and runs again inside UpdateFilterDictionary once the reload
        /// finishes.
        /// </summary>
        private void OnFilterChanged(BaseViewModel baseViewModel)
        {
            BuildFilterModel();

            if (baseViewModel is BaseFilterItemViewModel { IsRequired: true } && !_isClearMode)
            {
                _filterDictionaryReload = ReLoadFilterDictionaryAsync();
                _filterDictionaryReload.FireAndForget();
            }

            CheckAvailableItems();
        }

        /// <summary>
        /// Passes the current regions and cities by their ids plus the model's radius. A null
        /// result means the user backed out, and the selection is kept.
        /// </summary>
        private async Task SelectRegionAsync()
        {
            var navigationParameter = new SelectRegionPageViewModelNavigationParameter(Region.SelectedRegions
                    ?.Select(item => item.DorviraId)
                    .VerifyToArray(),
                Region.SelectedCities?.Select(item => item.DorviraId).VerifyToArray(), _filterModel.Radius);

            var result = await NavigationManager.NavigateAsync<SelectRegionPageViewModel,
                SelectRegionPageViewModelNavigationParameter, SelectRegionPageViewModelNavigationResult>(
                navigationParameter);

            if (result is null)
            {
                return;
            }

            Region.SetSelectedItems(result.SelectedRegions.VerifyToArray(),
                result.SelectedCities.VerifyToArray(), result.SelectedRadius?.Id, true);
        }

        /// <summary>
        /// The callback waits for ModelsAndGenerations.Models to be replaced and then sets the
        /// brand, since a reload that answers at once replaces Models before the setting returns.
        /// Brand is required, so the change triggers a dictionary reload, and that reload assigns
        /// Models. Only then does it open the model picker. It returns true only when the model
        /// selection changed and is not empty. The task completes once Models changes, or with false
        /// once a reload that failed has left Models as it was.
        /// </summary>
        private async Task SelectBrandAsync()
        {
            // The brands from before the page opens, used afterwards to skip setting an unchanged
            // selection.
            var selectedBrands = Brand.SelectedItems?.ToArray();

            var navigationParameter = new SelectBrandPageViewModelNavigationParameter(
                Brand.Items.ToArray(), selectedBrands, async (selectedItems) =>
                {
                    var taskCompletionsSource = new TaskCompletionSource<bool>();

                    // Snapshots taken before the brand is set, so a later change of Models and of
                    // the model selection can be detected.
                    var tempSelectedModels = ModelsAndGenerations.SelectedModels;
                    var previousModels = ModelsAndGenerations.Models;

                    // The subscription lives until the callback returns, which happens only after
                    // the task has a result.
                    using var subscription = ModelsAndGenerations
                        .WhenAnyValue(vm => vm.Models)
                        .Where(data => data != null! && data != previousModels)
                        .Take(1)
                        .SubscribeAsync(async _ =>
                        {
                            await ModelsAndGenerations.TapCommand.Execute();

                            var filterWasChanged = !tempSelectedModels.Compare(ModelsAndGenerations.SelectedModels);

                            if (filterWasChanged) filterWasChanged = ModelsAndGenerations.SelectedModels?.Length > 0;

                            taskCompletionsSource.TrySetResult(filterWasChanged);
                        });

                    Brand.SetSelectedItems(selectedItems.VerifyToIdsArray(), true, false);

                    // A reload that fails leaves Models as it was, so the wait then ends with it.
                    await Task.WhenAny(_filterDictionaryReload);
                    if (ModelsAndGenerations.Models == previousModels) taskCompletionsSource.TrySetResult(false);

                    return await taskCompletionsSource.Task;
                });

            var result = await NavigationManager.NavigateAsync<SelectBrandPageViewModel,
                SelectBrandPageViewModelNavigationParameter, SelectBrandPageViewModelNavigationResult>(
                navigationParameter);

            if (result is null)
            {
                return;
            }

            // Applied only when the returned marks differ from those held before the page opened.
            if (!selectedBrands.Compare(result.SelectedMarks))
            {
                var selectedItemIds = result.SelectedMarks.VerifyToIdsArray();
                Brand.SetSelectedItems(selectedItemIds, true, false);
            }
        }

        /// <summary>
        /// The picker gets the current models, selections and multi-select setting; the title
        /// includes the brand's display value.
        /// </summary>
        private async Task SelectModelsAsync()
        {
            var navigationParameters = new SelectModelOrGenerationPageViewModelNavigationParameter
            {
                Models = ModelsAndGenerations.Models,
                SelectedGenerations = ModelsAndGenerations.SelectedGenerations,
                SelectedModels = ModelsAndGenerations.SelectedModels,
                Title = $"Модели {Brand.Value}",
                AllowMultiSelectModels = ModelsAndGenerations.AllowMultiSelectModels
            };

            var result = await NavigationManager.NavigateAsync<SelectModelAndGenerationPageViewModel,
                SelectModelOrGenerationPageViewModelNavigationParameter, SelectModelPageViewModelNavigationResult>(
                navigationParameters);

            // A null result means the user backed out, and the selection is kept.
            if (result is null) return;

            ModelsAndGenerations.UpdateSelectedItemsFromFilterDictionary(
                result.SelectedModels.VerifyToIdsArray(),
                result.SelectedGenerations.VerifyToIdsArray(), true, false);
        }

        /// <summary>
        /// The page gets both the selected ids and the ids currently offered, which the dictionary
        /// may have narrowed.
        /// </summary>
        private async Task SelectBodyTypeAsync()
        {
            var navigationParameter = new SelectBodyTypePageViewModelNavigationParameter(
                BodyType.SelectedItems.VerifyToIdsArray(),
                BodyType.Items.VerifyToIdsArray());

            var result =
                await NavigationManager
                    .NavigateAsync<SelectBodyTypePageViewModel, SelectBodyTypePageViewModelNavigationParameter,
                        NavigationResult<int[]>>(navigationParameter);

            if (result is null) return;

            BodyType.SetSelectedItems(result.Model, true, false);
        }

        /// <summary>
        /// The current advert type is shown in an overlay; a null result leaves it unchanged.
        /// </summary>
        private async Task SelectAdvertTypeAsync()
        {
            var overlay = await NavigationManager.Overlay.Show<SelectAdvertTypePageViewModel,
                NavigationParameter<string>, NavigationResult<string>>(
                new NavigationParameter<string>(AdvertType.GetSelectedValue()));
            var result = await overlay.GetResult();

            if (result is null) return;

            AdvertType.SetSelectedValue(result.Model, true, false);
        }

        /// <summary>
        /// A null result from the page leaves the seller types unchanged.
        /// </summary>
        private async Task SelectSellerTypeAsync()
        {
            var navigationParameter = new SelectSellerTypePageViewModelNavigationParameter(
                SellerType.SelectedItems.VerifyToIdsArray(), true);

            var result =
                await NavigationManager
                    .NavigateAsync<SelectSellerTypePageViewModel, SelectSellerTypePageViewModelNavigationParameter,
                        NavigationResult<int[]>>(navigationParameter);

            if (result is null) return;

            SellerType.SetSelectedItems(result.Model, true, false);
        }

        private Task SelectSourcesAsync()
        {
            return ShowItemsPageAsync(Sources);
        }

        private Task SelectYearAsync()
        {
            return ShowItemsPageAsync(Years);
        }

        private Task SelectEngineVolumeAsync()
        {
            return ShowItemsPageAsync(EngineVolume);
        }

        private Task SelectPowerEngineAsync()
        {
            return ShowItemsPageAsync(PowerEngine);
        }

        private Task SelectTransmissionTypeAsync()
        {
            return ShowItemsPageAsync(TransmissionType);
        }

        private Task SelectEngineTypeAsync()
        {
            return ShowItemsPageAsync(EngineType);
        }

        private Task SelectWheelDriveAsync()
        {
            return ShowItemsPageAsync(WheelDrive);
        }
        
        private Task SelectModificationsAsync()
        {
            return ShowItemsPageAsync(Modifications);
        }
        
        /// <summary>
        /// The title and items default to the item's own, so a picker opens with exactly what the
        /// item shows. A null result leaves the selection untouched.
        /// </summary>
        private async Task ShowItemsPageAsync(
            ConstantModelItemsFilterItemViewModel filterItemViewModel,
            string title = null, IEnumerable<ConstantModelDto> items = default)
        {
            var selectedIds = await ShowItemsPageAsync(title ?? filterItemViewModel.Title,
                items ?? filterItemViewModel.Items, filterItemViewModel.SelectedItems,
                filterItemViewModel.IsOnlyOneCanBeSelected, filterItemViewModel.EmptyStateMessage);

            if (selectedIds is null)
            {
                return;
            }

            filterItemViewModel.SetSelectedItems(selectedIds, true, false);
        }
        
        /// <summary>
        /// Same flow for items built from dictionary entries, such as Modifications.
        /// </summary>
        private async Task ShowItemsPageAsync(
            DictionaryModelItemsFilterItemViewModel filterItemViewModel,
            string title = null, IEnumerable<DictionaryItemModelDto> items = default)
        {
            var selectedIds = await ShowItemsPageAsync(title ?? filterItemViewModel.Title,
                items ?? filterItemViewModel.Items, filterItemViewModel.SelectedItems,
                filterItemViewModel.IsOnlyOneCanBeSelected, filterItemViewModel.EmptyStateMessage);

            if (selectedIds is null)
            {
                return;
            }

            filterItemViewModel.SetSelectedItems(selectedIds, true, false);
        }

        /// <summary>
        /// Returns null only when the page gives no result, so callers can tell backing out from an
        /// empty selection.
        /// </summary>
        private async Task<int[]> ShowItemsPageAsync(string title, IEnumerable<INameList> items,
            IEnumerable<INameList> selectedItems, bool isOnlyOneCanBeSelected, string emptyStateMessage = null)
        {
            var navigationParameter = new ItemsPageViewModelNavigationParameter
            {
                Title = title,
                Items = items,
                SelectedItems = selectedItems,
                IsOnlyOneCanBeSelected = isOnlyOneCanBeSelected,
                EmptyStateMessage = emptyStateMessage
            };

            var result = await NavigationManager.ShowItemsPageAsync(navigationParameter);

            return result?.SelectedItems.VerifyToIdsArray();
        }

        /// <summary>
        /// Sends the precheck event, then hands the settings, navigation, model and this page to
        /// AutotekaUtils.
        /// </summary>
        private Task ShowAutotekaFilterAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraSearchFiltersPrecheckV0());

            return AutotekaUtils.ShowAutotekaFilterAsync(
                SettingsService,
                NavigationManager,
                _filterModel,
                this,
                _tariffManager);
        }

        /// <summary>
        /// Without the Autoteka feed the flag is never toggled; the mock page is shown instead.
        /// </summary>
        private async Task ChangeIsAdsOnlyWithAutotekaAsync()
        {
            if (!IsAutotekaFilterEnabled)
            {
                await NavigationManager.ShowSearchAutotekaFilterMockPageAsync();
                return;
            }

            IsOnlyAdsWithAutoteka = !IsOnlyAdsWithAutoteka;
        }
    }
}
