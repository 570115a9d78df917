/*
 * Backs a search-filter editing page: it builds the filter components, loads the filter the
 * subclass supplies through LoadFilterAsync, pushes server dictionaries, restrictions and
 * recommendations into the components, and saves the result through the search manager.
 * CreateFilter registers each component in shared lists and routes its change callback to
 * OnFilterChanged, which rebuilds filterModel from every component, recomputes whether it differs
 * from defaultFilterModel and triggers recommendation or dictionary refreshes depending on which
 * component changed. defaultFilterModel is the snapshot taken on each load or reset, and the
 * changed flag drives FilterAreChanged and whether saving is allowed. Order matters:
 * InitializeAsync loads the filter before it attaches the toggle subscriptions, and
 * BuildFilterModel must run before saving.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Helpers;
using Galralio.Core.Common.Logger;
using Galralio.Core.Common.Reactive;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Account;
using Galralio.Core.Managers.Common;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Managers.Filters;
using Galralio.Core.Managers.PromoCodes;
using Galralio.Core.Managers.Search;
using Galralio.Core.Managers.Tariffs;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestRequests;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Common;
using Galralio.Core.Models.RestResponses.FilterModels;
using Galralio.Core.Models.RestResponses.PromoCodes;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Gateway;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common.Filters;
using Galralio.Core.ViewModels.Controls;
using Galralio.Core.ViewModels.Input;
using Galralio.Core.ViewModels.Search.Components;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Core.ViewModels.Search.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat.ModeDetection;

namespace Galralio.Core.ViewModels.Search.Base
{
    public abstract class BaseFilterPageViewModel : BasePageViewModel, IAutotekaFilterDescriptionViewModel
    {
        /// <summary>
        /// Seller-type id that ShowPostponedPublicationAsync selects in SellerTypeList when the
        /// delayed-publication option is switched on.
        /// </summary>
        private const int SellerId = 1;

        /// <summary>
        /// Raised by OnNotificationChanged with true when the new notification flags switch on a
        /// channel that was off in defaultFilterModel.
        /// </summary>
        protected event Action<bool> NotificationChanelAdded;

        private readonly IEnumerable<double> _defaultEngineVolumes;
        private readonly IEnumerable<int> _defaultYears;
        private readonly ICommonGateway _commonGateway;
        private readonly ICommonManager _commonManager;
        private readonly IDictionaryManager _dictionaryManager;
        /// <summary>
        /// Emits true when filterModel differs from defaultFilterModel;
        /// CheckIsFilterChangedInternal is its only source, and it feeds both FilterAreChanged and
        /// the save command's can-execute.
        /// </summary>
        private readonly ISubject<bool> _filterChangedSubject;
        private readonly IPromoCodesManager _promoCodesManager;
        private readonly IAuthorizationService _authorizationService;

        /// <summary>
        /// Passed to the upsell popups so they can offer a tariff.
        /// </summary>
        internal readonly ITariffsManager tariffManager;

        /// <summary>
        /// Last dictionary accepted by UpdateFilterDictionaryAsync; the year and engine-volume
        /// pickers use its lists and fall back to the default ranges while it is null.
        /// </summary>
        private FilterDictionaryModelDto _filterDictionary;
        /// <summary>
        /// Loaded once in InitializeAsync and applied to every IFilterRestricted component by
        /// PrepareFilterRestrictions.
        /// </summary>
        private FilterRestrictionsDto _filterRestrictions;
        /// <summary>
        /// Last recommendation response; SelectRegionAsync also passes its regions to the region
        /// page.
        /// </summary>
        private FilterRecommendationResultDto _filterRecommendation;

        /// <summary>
        /// Baseline for change detection, cloned from filterModel at the start of each
        /// UpdateFilter, so a reset or reload makes the current state count as unchanged.
        /// </summary>
        protected FilterModelDto defaultFilterModel;
        /// <summary>
        /// Working model that every component writes into through FillTo; most handlers return
        /// early while it is null, and BuildFilterModel and SaveAsync throw.
        /// </summary>
        protected FilterModelDto filterModel;
        /// <summary>
        /// Result of the last save, kept so subclasses can read the returned id and name.
        /// </summary>
        protected BaseResponse<FilterCommonInfoModel> saveFilterResponse;

        /// <summary>
        /// Replaced on every recommendation request, so cancelling it marks only the previous
        /// request as stale.
        /// </summary>
        private CancellationTokenSource _recommendationCancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Filled from the "no_try_main_thread_filter_dictionary" feature toggle; when true,
        /// dictionary results are applied on the current thread instead of being posted to the main
        /// thread.
        /// </summary>
        private bool _noTryMainThreadFilterDictionary;
        /// <summary>
        /// Replaced on every dictionary request; a response whose token was cancelled by a newer
        /// request is dropped.
        /// </summary>
        private CancellationTokenSource _dictionaryRefreshCancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Every component created by CreateFilter, in creation order; used for FillTo,
        /// FillFromAsync and the change comparison.
        /// </summary>
        private readonly List<IFilterViewModel> _filters = new List<IFilterViewModel>();
        /// <summary>
        /// Subset of _filters that implements IFilterRestricted, filled by CreateFilter.
        /// </summary>
        private readonly List<IFilterRestricted> _restrictedFilters = new List<IFilterRestricted>();
        /// <summary>
        /// Subset of _filters that implements IFilterWithDictionary, filled by CreateFilter, and
        /// updated together on each dictionary response.
        /// </summary>
        private readonly List<IFilterWithDictionary> _filtersWithDictionary = new List<IFilterWithDictionary>();
        
        /// <summary>
        /// Services are resolved first because InitializeProperties passes them into the component
        /// constructors. The save command must exist before its IsExecuting stream is bound to
        /// IsSaving.
        /// </summary>
        public BaseFilterPageViewModel()
        {
            UseBusyView = true;

            _dictionaryManager = BaseCompositionRoot.Container.Resolve<IDictionaryManager>();
            _commonGateway = BaseCompositionRoot.Container.Resolve<ICommonGateway>();
            _commonManager = BaseCompositionRoot.Container.Resolve<ICommonManager>();
            SearchManager = BaseCompositionRoot.Container.Resolve<ISearchManager>();
            AccountManager = BaseCompositionRoot.Container.Resolve<IAccountManager>();
            DialogsService = BaseCompositionRoot.Container.Resolve<IDialogsService>();
            FiltersManager = BaseCompositionRoot.Container.Resolve<IFiltersManager>();
            _promoCodesManager = BaseCompositionRoot.Container.Resolve<IPromoCodesManager>();
            _authorizationService = BaseCompositionRoot.Container.Resolve<IAuthorizationService>();
            tariffManager = BaseCompositionRoot.Container.Resolve<ITariffsManager>();

            // Default engine-volume wheel values used until a dictionary with Volumes arrives.
            _defaultEngineVolumes = RangeUtils.Double(0.8, 6, 0.1).ToArray();
            // Default year wheel values used until a dictionary with Years arrives.
            _defaultYears = RangeUtils.Int(1980, Constants.MaxYearFilter).ToArray();

            _filterChangedSubject = new Subject<bool>();


            // FilterAreChanged mirrors every emission of the changed subject, so it stays false
            // until the first check runs.
            _filterChangedSubject.AsObservable()
                .ToPropertyEx(this, vm => vm.FilterAreChanged)
                .DisposeWith(SubscriptionDisposables);

            // Saving is allowed when the filter is the current one or has changes. For example,
            // IsCurrent true with no changes still enables Save, while IsCurrent false needs a
            // true emission.
            var filterChangedObservable = _filterChangedSubject.AsObservable()
                .Select(item => (filterModel?.IsCurrent ?? false) | item);

            // Dictionary refreshes go through a debouncing command, so OnFilterChanged can request
            // them on every change without sending a request for each one.
            UpdateFilterDictionaryCommand = DebounceReactiveCommand.CreateFromTask(UpdateFilterDictionaryAsync);

            // The trailing false argument is passed to the command helper unchanged, and
            // filterChangedObservable acts as the can-execute stream.
            SaveFilterCommand = this.CreateCommandFromTask(InternalSaveAsync, filterChangedObservable, false);
                
            ShowAutotekaFilterCommand = this.CreateCommandFromTask(ShowAutotekaFilterAsync);

            ShowPostponedPublicationCommand = this.CreateCommandFromTask(ShowPostponedPublicationAsync);

            ChangeIsAdsOnlyWithAutotekaCommand = this.CreateCommandFromTask(ChangeIsAdsOnlyWithAutotekaAsync);

            ShowTariffsCommand = this.CreateCommandFromTask(ShowTariffsAsync);

            // Recommendations use debounceMs 0 and no can-execute, so each OnFilterChanged for
            // region, brand or country starts a request at once; UpdateRecommendationsAsync itself
            // cancels the previous one.
            UpdateRecommendationsCommand = this.CreateCommandFromTask(UpdateRecommendationsAsync, canExecute: null, false, debounceMs: 0);

            // Creates and registers every component; it has to come after service resolution, and
            // it resets the three registration lists first.
            InitializeProperties();

            SaveFilterCommand
                .IsExecuting
                .ToPropertyEx(this, vm => vm.IsSaving)
                .DisposeWith(SubscriptionDisposables);
            
            // Keeps the delayed-publication flags and the main-thread toggle in step with user
            // info as it changes after construction.
            _authorizationService
                .UserInfoObservable
                .Subscribe(UpdServicesInfo)
                .DisposeWith(SubscriptionDisposables);

            // The busy state is shown until the filter loads; InitializeAsync clears UseBusyView
            // through ExecutionStateWrapper.
            MainContentState.IsBusy = true;
        }

        /// <summary>
        /// Supplied by the subclass; the returned model becomes filterModel, and a null result
        /// leaves the page without a loaded filter.
        /// </summary>
        protected abstract Task<FilterModelDto> LoadFilterAsync();

        public ICommand ChangeIsAdsOnlyWithAutotekaCommand { get; }

        public ICommand ShowPostponedPublicationCommand { get; }

        public ICommand ShowTariffsCommand { get; }

        public ReactiveCommand<Unit, Unit> SaveFilterCommand { get; }
        
        /// <summary>
        /// Runs UpdateFilterDictionaryAsync through the debounce wrapper; OnFilterChanged executes
        /// it unless isClearMode is set.
        /// </summary>
        public ReactiveCommand<Unit, Unit> UpdateFilterDictionaryCommand { get; }
        
        /// <summary>
        /// Runs UpdateRecommendationsAsync with a default token, so only the internal source
        /// decides staleness.
        /// </summary>
        public ReactiveCommand<Unit, Unit> UpdateRecommendationsCommand { get; }

        /// <summary>
        /// True while SaveFilterCommand is running, taken from its IsExecuting stream.
        /// </summary>
        [ObservableAsProperty]
        public bool IsSaving { get; }

        /// <summary>
        /// Null unless a subclass assigns it; while null, BuildFilterModel never reports component
        /// differences and ShowAutotekaFilterAsync emits nothing.
        /// </summary>
        protected Subject<Unit> CurrentFilterUpdatedSubject { get; set; }

        protected ISearchManager SearchManager { get; }

        protected IDialogsService DialogsService { get; }

        protected IAccountManager AccountManager { get; }

        protected IFiltersManager FiltersManager { get; }

        /// <summary>
        /// Set to false once loading finishes or when the dictionary update fails.
        /// </summary>
        [Reactive]
        public bool UseBusyView { get; private set; }

        /// <summary>
        /// True when the last check found a difference from defaultFilterModel.
        /// </summary>
        [ObservableAsProperty]
        public bool FilterAreChanged { get; }

        /// <summary>
        /// Filled from user.DelayOn by UpdServicesInfo.
        /// </summary>
        [Reactive]
        public bool ServiceIsConnected { get; set; }

        /// <summary>
        /// True only when delayed publication is available but not switched on;
        /// ShowPostponedPublicationAsync asks the user to connect the service when it is true.
        /// </summary>
        [Reactive]
        public bool ServiceIsAvailable { get; set; }

        /// <summary>
        /// Text "В {name}" built from filterModel.DelayRegionName by
        /// TryShowDorviraBeforePublicationRegion.
        /// </summary>
        [Reactive]
        public string DorviraBeforePublicationRegion { get; set; }

        /// <summary>
        /// Set to true only when a delay region name exists; nothing in this class sets it back to
        /// false.
        /// </summary>
        [Reactive]
        public bool DorviraBeforePublicationRegionEnable { get; set; }

        [Reactive]
        public bool ServiceIsAvailableConnected { get; set; }

        public ICommand ShowAutotekaFilterCommand { get; }

        /// <summary>
        /// Called by the Autoteka filter flow so that its changes go through the same rebuild and
        /// change check as component changes.
        /// </summary>
        public void OnAutotekaFilterChanged()
        {
            OnFilterChanged(this);
        }

        /// <summary>
        /// Reads the stored user info straight away, before UserInfoObservable emits, so the
        /// service flags and the main-thread toggle are set before InitializeAsync runs.
        /// </summary>
        public override void Prepare()
        {
            base.Prepare();

            AutotekaUtils.SetShowAutotekaFilter(SettingsService, this);
            UpdServicesInfo(SettingsService.UserInfo);
        }

        /// <summary>
        /// If the dictionary needs updating and the update fails, the method returns before any
        /// filter is loaded and before the toggle subscriptions exist, so later toggles are not
        /// tracked.
        /// </summary>
        public override Task InitializeAsync()
        {
            return ExecutionStateWrapper.WrapAsync(async () =>
            {
                await base.InitializeAsync();
                
                var needUpdateDictionaryError = _dictionaryManager.NeedUpdate();
                // The update is attempted only when NeedUpdate is true; when no update is needed
                // this is false.
                var updateDictionaryError = needUpdateDictionaryError && !await _dictionaryManager.UpdateAsync();
                
                if (updateDictionaryError)
                {
                    UseBusyView = false;
                    return;
                }

                // Restrictions are loaded before the filter so that UpdateFilter can apply them
                // before components are filled.
                _filterRestrictions = await _promoCodesManager.GetFilterRestrictionsAsync(CancellationToken);

                await InternalLoadFilterAsync();

                UseBusyView = false;
                
                // постановка подписок после всей обработки
                this.WhenAnyValue(vm => vm.EnableOnlyDelay)
                    .Skip(1)
                    .Subscribe(value =>
                    {
                        // Skip(1) drops the value WhenAnyValue emits at subscription, so only
                        // later toggles send analytics and rebuild the filter.
                        ClickstreamProvider.Instance.Send(new LorvitraSearchFiltersOptionToggleV1(value.ToOnOffClickstream(), "delay"));
                        OnFilterChanged(this);
                    })
                    .DisposeWith(SubscriptionDisposables);

                // Handled the same way as the delay toggle, with the analytics tag "precheck".
                this.WhenAnyValue(vm => vm.IsOnlyAdsWithAutoteka)
                    .Skip(1)
                    .Subscribe(value =>
                    {
                        ClickstreamProvider.Instance.Send(new LorvitraSearchFiltersOptionToggleV1(value.ToOnOffClickstream(), "precheck"));
                        OnFilterChanged(this);
                    })
                    .DisposeWith(SubscriptionDisposables);

                // No Skip here, so the brand's current exclude flag is copied into filterModel as
                // soon as the subscription is made, and again on every change.
                Brand
                    .WhenAnyValue(vm => vm.IsBrandsExclude)
                    .Subscribe(value =>
                    {
                        filterModel.IsBrandsExclude = value;
                        // The label reads "Исключить" or "Выбрать" depending on the exclude flag
                        // when brands are selected, and "Марки, модели, поколения" when none are
                        // selected.
                        MarksAndModelsActionText = !Brand.SelectedItems.IsNullOrEmpty()
                            ? filterModel.IsBrandsExclude.Value ? "Исключить" : "Выбрать"
                            : $"Марки, модели, поколения";
                    })
                    .DisposeWith(SubscriptionDisposables);
            });
        }

        /// <summary>
        /// Rebuilds filterModel from all components and returns that same instance, not a copy.
        /// </summary>
        public FilterModelDto BuildAndReturnFilterModel()
        {
            BuildFilterModel();

            return filterModel;
        }

        /// <summary>
        /// Sends the model's year, brand, model, generation and transport fields to the server and
        /// applies the resulting dictionary to every dictionary-backed component; it returns at
        /// once for a null model or demo mode.
        /// </summary>
        public async Task UpdateFilterDictionaryAsync(FilterModelDto model, CancellationToken cancellationToken = default)
        {
            if (model is null || IsDemo)
            {
                return;
            }

            var request = new GetFilterDictionaryRequest
            {
                YearMin = model.YearMin,
                YearMax = model.YearMax,
                MarkIdList = model.MarkIdList,
                ModelIdList = model.ModelIdList,
                MarkTypeList = model.MarkTypeList,
                GenerationIdList = model.GenerationIdList,
                TransportType = model.TransportType,
                IsBrandsExclude = model.IsBrandsExclude
            };

            // Cancelling before replacing means any request still in flight sees its token
            // cancelled and discards its response.
            _dictionaryRefreshCancellationTokenSource.Cancel();
            _dictionaryRefreshCancellationTokenSource = new CancellationTokenSource();
            var token = _dictionaryRefreshCancellationTokenSource.Token;
                
            // The field is written only after the staleness check below, so a stale response never
            // reaches the year and engine-volume pickers.
            var dictionary = await _commonManager.GetFilterDictionaryAsync(request, token);

            // если я разбираю более новый ответ, старые неактуальные данные не надо
            if (token.IsCancellationRequested || dictionary is null)
                return;

            // Only a response that is still current and not null reaches the year and volume
            // pickers.
            _filterDictionary = dictionary;
            
            // This action is shared by the inline path and the main-thread path; it re-checks the
            // token on every component because a newer request can start while it runs.
            Action helperAction = (() =>
            {
                foreach (var filter in _filtersWithDictionary)
                {
                    // Stops part-way through if a newer request has started, so the newer response
                    // can update the remaining components.
                    if (token.IsCancellationRequested)
                    {
                        logger.Information($"LORVITRA-9779 IsCancellationRequested {token.IsCancellationRequested}");
                        break;
                    }
                    
                    filter.Update(dictionary, model);

                    // After the brand component takes the dictionary, its selection is copied to
                    // Models and Generations so they show items only for the selected brands; null
                    // selections become empty arrays.
                    if (filter is BrandFilterItemViewModel brand)
                    {
                        Models.SelectedMarks = brand.SelectedItems?.ToArray() ?? Array.Empty<ConstantModelDto>();
                        Generations.SelectedMarks = brand.SelectedItems?.ToArray() ?? Array.Empty<ConstantModelDto>();

                        // Free tariffs always show "Марки, модели, поколения"; otherwise the label
                        // is "Исключить" or "Выбрать" only when marks exist and the exclude flag
                        // has a value.
                        MarksAndModelsActionText = !IsFreeTariff && !model.MarkIdList.IsNullOrEmpty() 
                            ? model.IsBrandsExclude.HasValue ? model.IsBrandsExclude.Value ?  "Исключить" : "Выбрать" : $"Марки, модели, поколения"
                            : $"Марки, модели, поколения";
                    }                        
                }

                Models.UpdateText();
                Generations.UpdateText();

                // Updating components from a dictionary can change their values, so the changed
                // flag is recomputed afterwards.
                CheckIsFilterChangedInternal();
            });
                
            
            // LORVITRA-9779 попытка улучшить возникновение проблемы.
            // Вызывается не в главном ui потоке для части пользователей.
            bool isMainThread = HProvider.Shared.IsMainThread;
            
            // With the toggle on, the update runs synchronously on whatever thread resumed after
            // the await.
            if (_noTryMainThreadFilterDictionary)
            {
                logger.Information($"LORVITRA-9779 UpdateInfo; IsMainThread - {isMainThread};");
                
                helperAction.Invoke();
                return;
            }
                
            logger.Information($"LORVITRA-9779 UpdateInfo; IsMainThread - {isMainThread}; BeginInvokeOnMainThread");
            
            // BeginInvokeOnMainThread only queues the action, so this method can return before the
            // components are updated.
            HProvider.Shared.BeginInvokeOnMainThread(helperAction);
        }

        /// <summary>
        /// Sends filterModel to the server; BuildFilterModel has to have run first, as
        /// InternalSaveAsync does.
        /// </summary>
        protected virtual async Task SaveAsync()
        {
            if (filterModel is null)
            {
                throw new NullReferenceException("Filter model cannot be null");
            }

            // An invalid price input ends the save with no request and no message.
            if (!Price.GetIsValid())
            {
                // отловить вставку мусора, например "sjkgbf", не очищая поля от/до (то есть "sjkgbf123-123").
                // выходим без сохранения фильтра
                return;
            }

            saveFilterResponse = await SearchManager.SaveFilterAsync(filterModel);

            // A null response is treated as a failure.
            if (saveFilterResponse?.Success ?? false)
            {
                // On success the server-assigned id and name are written back, so the next save
                // uses this id.
                filterModel.Id = saveFilterResponse.Id.Value;
                filterModel.FilterName = saveFilterResponse.Data?.FilterName;
            }
            else
            {
                // The server message is shown when it is not empty; otherwise the text "Не удалось
                // сохранить поиск" is used.
                var text = (saveFilterResponse?.Message.IsNotNullOrEmpty() ?? false)
                    ? saveFilterResponse.Message
                    : "Не удалось сохранить поиск";

                await DialogsService.AlertAsync(text, null, "Ок");
            }
        }

        /// <summary>
        /// Copies every component's state into filterModel and, when a subclass listens on
        /// CurrentFilterUpdatedSubject, reports whether any component differed from the model
        /// before the copy.
        /// </summary>
        protected virtual void BuildFilterModel()
        {
            if (filterModel is null)
            {
                throw new NullReferenceException("Filter model cannot be null");
            }

            // This is computed before FillTo because afterwards every component would match the
            // model. The notifications component is left out, so notification changes alone do not
            // emit on CurrentFilterUpdatedSubject.
            var hasDiffFilterModel = CurrentFilterUpdatedSubject is not null
                                     && _filters.Any(component => !component.IsFilterTheSame(filterModel)
                                                                  && component is not SearchNotificationsFilterViewModel);

            _filters.ForEach(component => component.FillTo(filterModel));
            
            if (hasDiffFilterModel)
            {
                CurrentFilterUpdatedSubject?.OnNext(Unit.Default);
            }
        }
        
        /// <summary>
        /// Stops at the first restricted component that fails CheckValid and returns false; with no
        /// restricted components it returns true.
        /// </summary>
        protected virtual bool CheckIsValidFilters()
        {
            foreach (var component in _restrictedFilters)
            {
                if (!component.CheckValid())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Hook for subclasses: returning true makes CheckIsFilterChangedInternal report a change
        /// whatever the components hold.
        /// </summary>
        protected virtual bool CheckIsFilterChanged()
        {
            return false;
        }

        /// <summary>
        /// Navigation is started without awaiting, so the method completes at once; the tariff flag
        /// is refreshed later.
        /// </summary>
        protected Task ShowTariffsAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraSearchFilterShowTariffsV0());
            
            _ = NavigationManager.ShowTariffsPageAsync(NavigationType.Push);
            
            // Each time the page appears again, IsFreeTariff is re-read after 100 ms. Every call
            // adds one more subscription, and all of them live until SubscriptionDisposables is
            // disposed.
            IsAppearingObservable
                .Delay(TimeSpan.FromMilliseconds(100))
                .Subscribe(_ => IsFreeTariff = SettingsService.IsFreeTariff())
                .DisposeWith(SubscriptionDisposables);

            return Task.CompletedTask;
        }

        /// <summary>
        /// A null user leaves all flags as they were.
        /// </summary>
        private void UpdServicesInfo(UserInfoModelDto user)
        {
            if (user == null)
                return;
            
            ServiceIsConnected = user.DelayOn;
            // Available means offered but not yet switched on; for example, DelayAvailable true
            // with DelayOn true gives false.
            ServiceIsAvailable = user != null && user.DelayAvailable && !user.DelayOn;
            ServiceIsAvailableConnected = user.IsPostponedPublicationVisible();
            _noTryMainThreadFilterDictionary = user.FeatureToggle("no_try_main_thread_filter_dictionary", false);
        }

        private async Task InternalLoadFilterAsync()
        {
            // Load order: the subclass supplies the model, UpdateFilter fills components from it,
            // then TariffEnd may show the free-tariff warning.
            filterModel = await LoadFilterAsync();

            await UpdateFilter();
            await TariffEnd();
        }

        /// <summary>
        /// Returns false when there is no filter, or after showing the warning that a free tariff
        /// may lose the brand settings; callers such as SelectBrandAsync stop in that case.
        /// </summary>
        private async Task<bool> TariffEnd()
        {
            if (filterModel is null)
                return false;
            
            if (IsFreeTariff)
            {
                // For example, a FreeTariffBrandsCount of 1 and three mark ids gives a
                // restriction. If UserInfo or the count is null, the nullable comparison is false.
                var isRestriction = filterModel.MarkIdList.IsNotNullOrEmpty() && filterModel.MarkIdList.Count() > SettingsService?.UserInfo?.FreeTariffBrandsCount;
                var isExclude = filterModel.IsBrandsExclude ?? false;

                if (isRestriction || isExclude)
                {
                    // The popup offers the tariffs page, or ResetFilterAsync to drop the brand
                    // settings. Either way this method returns false after it closes.
                    await NavigationManager.ShowTitleMessageTwoButtonsPopupPageAsync(
                        new MessageButtonBackdropPageNavigationParameter(
                            analyticKey: "multisearch_tariff_end",
                            title: "Настройки могут сброситься 😞",
                            message: $"Если вы\u00A0отредактируете поиск, а\u00A0потом купите тариф. Это особенность бесплатной версии. \n\nПродлите тариф сейчас, чтобы сохранить текущие настройки.",
                            primaryText: "Подключить тариф", 
                            primaryAction: () => ShowTariffsAsync(),
                            secondaryText: "Всё равно изменить поиск",
                            secondaryAction: () => ResetFilterAsync()));
                    
                    return false;
                }
            }
            
            // Paid tariffs, and free tariffs within their limits, pass straight through.
            return true;
        }

        /// <summary>
        /// Runs for each load or reset, and its order matters: the snapshot first, then
        /// restrictions, the dictionary, filling the components, recommendations and the change
        /// check.
        /// </summary>
        private async Task UpdateFilter()
        {
            // The snapshot is taken before any component touches the model, so the loaded values
            // become the unchanged baseline.
            defaultFilterModel = filterModel.CloneByJson();

            if (filterModel is null)
            {
                return;
            }
            
            PrepareFilterRestrictions();

            logger.InformationEx("LORVITRA-9779");
            await UpdateFilterDictionaryAsync();
            
            // All components fill from the same model concurrently; FillFromAsync is awaited for
            // each of them.
            await Task.WhenAll(_filters.Select(f => f.FillFromAsync(filterModel)));

            // Passes a default token, so only the internal token source can mark this request as
            // stale.
            await UpdateRecommendationsAsync(default);

            // The region list on filterModel after filling is copied into the baseline, so regions
            // present at load time are not reported as a change.
            defaultFilterModel.DorviraRegionIdList = filterModel.DorviraRegionIdList;

            AutotekaUtils.SetAutotekaFiltersDescription(this, filterModel);

            var tariffId = SettingsService.UserInfo?.TariffId;
            if (tariffId.HasValue)
            {
                // A tariff id of 43 turns on demo mode. With no tariff id, IsDemo keeps its
                // previous value.
                IsDemo = tariffId == 43;
            }

            // Demo mode turns the Autoteka filter on as well.
            IsAutotekaFilterEnabled = IsDemo || SettingsService.UserInfo?.EnableAutotekaFeed == true;
            CheckIsFilterChangedInternal();

            // Runs only after the change check, and only when the loaded model has a delay region
            // name.
            TryShowDorviraBeforePublicationRegion();
        }

        /// <summary>
        /// Secondary action of the tariff warning: the server resets the brand part of the filter,
        /// and the whole load sequence runs again on the result, which also resets the baseline.
        /// </summary>
        private async Task ResetFilterAsync()
        {
            var filtersManager = BaseCompositionRoot.Container.Resolve<IFiltersManager>();

            if (filtersManager is null || filterModel is null)
                return;

            var resetModel = await filtersManager.ResetFilterBrandsAsync(filterModel);

            // A null reset result leaves the current filter in place.
            if (resetModel is null)
                return;

            filterModel = resetModel;

            await UpdateFilter();
        }

        /// <summary>
        /// Handler for SaveFilterCommand; free-tariff users whose filter is disabled for their
        /// tariff get an upsell instead of a save.
        /// </summary>
        private async Task InternalSaveAsync()
        {
            var tariff = ConstUtils.GetTariffGroup(SettingsService);
            
            if (filterModel is {IsDisabledForCurrentTariff: true} && tariff is TariffGroupTypeEnum.Free)
            {
                await AutotekaUtils.OpenUpSalePopup(
                    NavigationManager,
                    tariffManager, 
                    TariffGroupEnum.Comfort, 
                    "20\u00A0сохранённых поисков в\u00A0тарифе «Комфорт»",
                    "Не\u00A0придётся настраивать фильтры вручную каждый\u00A0раз");
                return;
            }
            
            // The model is rebuilt right before saving so that every component's latest state is
            // sent.
            BuildFilterModel();
            
            ClickstreamProvider.Instance.Send(new LorvitraSearchFiltersSaveV0());

            await SaveAsync();
        }

        /// <summary>
        /// Does nothing until restrictions have loaded; otherwise it passes them to every
        /// restricted component and then runs the validity check.
        /// </summary>
        private void PrepareFilterRestrictions()
        {
            if (_filterRestrictions is null)
            {
                return;
            }

            foreach (var filter in _restrictedFilters)
            {
                filter.Restrict(_filterRestrictions);
            }

            CheckIsValidFilters();
        }

        /// <summary>
        /// Runs only when the "filter_recommender_ab" toggle is on, and requests recommendations
        /// for the selected regions, cities, brands and countries.
        /// </summary>
        private async Task UpdateRecommendationsAsync(CancellationToken cancellationToken)
        {
            var user = SettingsService.UserInfo;
            var test = user.FeatureToggle("filter_recommender_ab", false);
            if (test == false)
            {
                return;
            }

            // Cancelling the previous source marks any request still running as stale, so its
            // results are not applied.
            _recommendationCancellationTokenSource.Cancel();
            _recommendationCancellationTokenSource = new CancellationTokenSource();
            var token = _recommendationCancellationTokenSource.Token;
            
            var response = await FiltersManager.GetFilterRecommendations(
                Region.SelectedRegions?.Select(a => a.DorviraId).VerifyToArray(),
                Region.SelectedCities?.Select(a => a.DorviraId).VerifyToArray(),
                Brand.SelectedItems?.Select(a => a.Id).VerifyToArray(),
                CountryManufacture.SelectedItems?.Select(a => a.Id).VerifyToArray(),
                token);
            
            // The response is stored before the staleness check, but it reaches the components
            // only when no newer request has started.
            _filterRecommendation = response;
            if (!token.IsCancellationRequested)
            {
                Region.SetRecommendations(_filterRecommendation?.Regions);
                Price.SetRecommendations(_filterRecommendation?.Prices);
                BrandAndModelRecommendations.SetRecommendations(_filterRecommendation?.MarksModels);
                Brand.SetRecommendations(_filterRecommendation?.Marks);
                Models.SetRecommendations(_filterRecommendation?.Models);
            }
        }

        /// <summary>
        /// Overload used during load and after item-page changes; it throws when no filter is
        /// loaded and otherwise refreshes from the current filterModel.
        /// </summary>
        private async Task UpdateFilterDictionaryAsync()
        {
            if (filterModel is null)
            {
                throw new NullReferenceException("Filter model cannot be null");
            }

            logger.InformationEx("LORVITRA-9779");
            await UpdateFilterDictionaryAsync(filterModel);
        }

        /// <summary>
        /// Works out whether filterModel differs from defaultFilterModel and emits that on
        /// _filterChangedSubject.
        /// </summary>
        private void CheckIsFilterChangedInternal()
        {
            // Here diff means "still the same"; a true from the subclass hook starts it at false,
            // which is then emitted as a change.
            var diff = !CheckIsFilterChanged();

            // With no baseline or no model nothing is emitted, so FilterAreChanged keeps its last
            // value.
            if (defaultFilterModel is null || filterModel is null)
            {
                return;
            }

            // Stops at the first component that differs from the baseline.
            foreach (var filter in _filters)
            {
                diff &= filter.IsFilterTheSame(defaultFilterModel);
                if (!diff)
                    break;
            }

            // Autoteka fields are compared directly on the two models, and only when every
            // component matched.
            if (diff)
            {
                diff &= defaultFilterModel.AutotekaIsRealMileage == filterModel.AutotekaIsRealMileage;
                diff &= defaultFilterModel.AutotekaIsStealing == filterModel.AutotekaIsStealing;
                diff &= defaultFilterModel.AutotekaIsRestrictions == filterModel.AutotekaIsRestrictions;
                diff &= defaultFilterModel.AutotekaMaxOwnersCount == filterModel.AutotekaMaxOwnersCount;
                diff &= defaultFilterModel.AutotekaHasInfo == filterModel.AutotekaHasInfo;
                diff &= defaultFilterModel.AutotekaNoCrashes == filterModel.AutotekaNoCrashes;
                diff &= defaultFilterModel.AutotekaMinorCrashes == filterModel.AutotekaMinorCrashes;
                diff &= defaultFilterModel.AutotekaMajorCrashes == filterModel.AutotekaMajorCrashes;
                diff &= defaultFilterModel.AutotekaIsPledged == filterModel.AutotekaIsPledged;
                diff &= defaultFilterModel.AutotekaWasInTaxi == filterModel.AutotekaWasInTaxi;
                diff &= defaultFilterModel.AutotekaWasInCarSharing == filterModel.AutotekaWasInCarSharing;
                diff &= defaultFilterModel.AutotekaIsOriginalPts == filterModel.AutotekaIsOriginalPts;
                diff &= defaultFilterModel.AutotekaIsImport == filterModel.AutotekaIsImport;
            }

            // The negation turns "same" into "changed"; for example, one differing component emits
            // true.
            _filterChangedSubject.OnNext(!diff);
        }

        private void TryShowDorviraBeforePublicationRegion()
        {
            // Nothing is shown when there is no model or no delay region name.
            if (string.IsNullOrEmpty(filterModel?.DelayRegionName))
                return;
            
            DorviraBeforePublicationRegion = $"В {filterModel?.DelayRegionName}";
            DorviraBeforePublicationRegionEnable = true;
        }
        
        /// <summary>
        /// The finally block sends the "delay" toggle analytics whichever path is taken, including
        /// after the dialog is declined.
        /// </summary>
        private async Task ShowPostponedPublicationAsync()
        {
            try
            {
                // When ServiceIsAvailable is false, the option just toggles locally; when it is
                // true, the user is asked to connect the service first.
                if (!ServiceIsAvailable)
                {
                    EnableOnlyDelay = !EnableOnlyDelay;
                    if (EnableOnlyDelay)
                    {
                        // Switching the option on selects seller type SellerId as well; switching
                        // it off leaves the seller selection as it is.
                        var ids = new[] { SellerId };
                        SellerTypeList.SetSelectedItems(ids, true, false);
                    }

                    ClickstreamProvider.Instance.Send(new LorvitraSearchSettingsOptionV1(EnableOnlyDelay.ToOnOffClickstream(), "search_only_premode"));

                    return;
                }

                var isConfirm = await DialogsService.NewConfirmAsync("premod_on_filter",
                    title: "Подключите услугу",
                    message: "Фильтр доступен при подключенной услуге «Авито до публикации»",
                    primaryText: "Подключить услугу");

                // Declining the dialog leaves EnableOnlyDelay unchanged.
                if (!isConfirm)
                {
                    return;
                }
                
                ClickstreamProvider.Instance.Send(new LorvitraDelayProlongV0());

                await NavigationManager.ShowPostponedPublicationPageAsync();
            }
            finally
            {
                ClickstreamProvider.Instance.Send(new LorvitraSearchFiltersOptionToggleV1(EnableOnlyDelay.ToOnOffClickstream(), "delay"));
            }
        }

        // Filters

        [Reactive]
        public RegionFilterItemViewModel Region { get; private set; }
        
        [Reactive]
        public SourcesFilterItemViewModel Sources { get; private set; }

        [Reactive]
        public VehicleTypeFilterViewModel VehicleType { get; private set; }

        [Reactive]
        public CountryManufactureFilterViewModel CountryManufacture { get; private set; }

        [Reactive]
        public BrandFilterItemViewModel Brand { get; private set; }

        [Reactive]
        public ModelFilterItemViewModel Models { get; private set; }

        [Reactive]
        public GenerationFilterItemViewModel Generations { get; private set; }

        /// <summary>
        /// Not created through CreateFilter, so it is not in _filters; OnFilterChanged updates it
        /// when Brand or Models change.
        /// </summary>
        public BrandAndModelRecommendations BrandAndModelRecommendations { get; private set; }

        [Reactive]
        public YearsFilterViewModel Years { get; private set; }

        [Reactive]
        public PriceFilterItemViewModel Price { get; private set; }

        [Reactive]
        public PriceDeviationItemViewModel PriceDeviation { get; private set; }

        [Reactive]
        public MileageFilterViewModel Mileage { get; private set; }

        [Reactive]
        public TransmissionFilterViewModel TransmissionType { get; private set; }

        [Reactive]
        public EngineTypeFilterViewModel EngineType { get; private set; }

        [Reactive]
        public EngineVolumeFilterViewModel EngineVolume { get; private set; }

        [Reactive]
        public PowerEngineFilterViewModel PowerEngine { get; private set; }

        [Reactive]
        public BodyTypeFilterViewModel BodyType { get; private set; }

        [Reactive]
        public BodyColorFilterViewModel BodyColor { get; private set; }

        [Reactive]
        public WheelDriveFilterViewModel WheelDrive { get; private set; }

        [Reactive]
        public HandDriveFilterViewModel HandDrive { get; private set; }

        [Reactive]
        public CarStateFilterViewModel CarState { get; private set; }

        [Reactive]
        public OwnersCountFilterViewModel SelectedOwnersCount { get; private set; }

        [Reactive]
        public RestrictionsOnRegistrationActionsFilterViewModel RestrictionsOnRegistrationActions { get; private set; }

        [Reactive]
        public SellerTypeFilterViewModel SellerTypeList { get; private set; }
        
        [Reactive]
        public TagsFilterViewModel Tags { get; private set; }

        [Reactive]
        public DaysOnSaleFilterViewModel DaysOnSale { get; private set; }

        /// <summary>
        /// Left out of the CurrentFilterUpdatedSubject check in BuildFilterModel, but still filled
        /// into the model and compared in CheckIsFilterChangedInternal.
        /// </summary>
        public SearchNotificationsFilterViewModel NotificationsComponent { get; private set; }

        // Apply area

        [Reactive]
        public bool EnableOnlyDelay { get; set; }

        /// <summary>
        /// Set in UpdateFilter; when true, ChangeIsAdsOnlyWithAutotekaAsync only toggles
        /// IsOnlyAdsWithAutoteka.
        /// </summary>
        [Reactive]
        public bool IsAutotekaFilterEnabled { get; private set; }

        [Reactive]
        public bool IsOnlyAdsWithAutoteka { get; set; }

        [Reactive]
        public bool IsAutotekaFilterAvailable { get; set; }

        [Reactive]
        public string AutotekaFiltersDescription { get; set; }

        [Reactive]
        public int SelectedAutotekaFiltersCount { get; set; }

        /// <summary>
        /// Disposed by this class in Dispose.
        /// </summary>
        public AdsTypeFilterViewModel AdsTypeComponent { get; private set; }

        /// <summary>
        /// Set from settings in InitializeProperties and re-read when the page reappears after
        /// ShowTariffsAsync.
        /// </summary>
        [Reactive]
        public bool IsFreeTariff { get; set; }

        [Reactive]
        public string MarksAndModelsActionText { get; set; }
        
        protected DorviraBeforePublicationFilterViewModel DorviraBeforePublication { get; private set; }

        protected OnlyAutotekaFilterViewModel OnlyAutoteka { get; private set; }

        /// <summary>
        /// True when any of the three channels is on in the new tuple and off in the old one. For
        /// example, old (true,false,false) and new (true,true,false) give (false|true)^false for
        /// the second channel, which is true; turning a channel off gives false.
        /// </summary>
        protected bool IsNotificationChanelAdded((bool, bool, bool) filterOld, (bool, bool, bool) filterNew)
        {
            return ((filterOld.Item1 | filterNew.Item1) ^ filterOld.Item1)
                   || ((filterOld.Item2 | filterNew.Item2) ^ filterOld.Item2)
                   || ((filterOld.Item3 | filterNew.Item3) ^ filterOld.Item3);
        }

        protected override void Dispose(bool isDisposing)
        {
            base.Dispose(isDisposing);

            if (isDisposing)
            {
                // Only the managed-dispose path disposes the component.
                AdsTypeComponent.Dispose();
            }
        }

        /// <summary>
        /// Central handler for component changes: it rebuilds the model, rechecks for changes and
        /// then refreshes only what depends on the component that changed, compared by reference.
        /// </summary>
        protected void OnFilterChanged(BaseViewModel baseViewModel)
        {
            // Changes that arrive before a filter is loaded are ignored.
            if (filterModel is null)
            {
                return;
            }

            BuildFilterModel();
            CheckIsFilterChangedInternal();

            // Brand and model changes update the combined recommendations.
            if (ReferenceEquals(baseViewModel, Brand) || ReferenceEquals(baseViewModel, Models))
            {
                BrandAndModelRecommendations.Update();
            }

            // Only region, brand and country changes feed the recommendation request, matching the
            // inputs UpdateRecommendationsAsync sends.
            if (ReferenceEquals(baseViewModel, Region) || ReferenceEquals(baseViewModel, Brand) || ReferenceEquals(baseViewModel, CountryManufacture))
            {
                UpdateRecommendationsCommand.InvokeCommand();
            }
            
            // The dictionary depends on years, brands, models, country and vehicle type, so only
            // these changes trigger a refresh.
            if (ReferenceEquals(baseViewModel, Years) || ReferenceEquals(baseViewModel, Brand) || ReferenceEquals(baseViewModel, Models)
                || ReferenceEquals(baseViewModel, CountryManufacture) || ReferenceEquals(baseViewModel, VehicleType))
            {
                if (!isClearMode)
                {
                    // Execute returns a cold observable, so subscribing is what runs the command;
                    // the empty error handler keeps a failed refresh from being rethrown.
                    UpdateFilterDictionaryCommand.Execute().Subscribe(_ => { }, _ => { });
                }
            }
        }

        /// <summary>
        /// When set, OnFilterChanged skips dictionary refreshes, so clearing many components does
        /// not start one for each.
        /// </summary>
        protected bool isClearMode;

        /// <summary>
        /// Creation order matters: Generations is created before Models and Models before Brand,
        /// because each later constructor takes the earlier components.
        /// </summary>
        private void InitializeProperties()
        {
            _filters.Clear();
            _restrictedFilters.Clear();
            _filtersWithDictionary.Clear();
            
            // Uses the radius dictionary already held by the dictionary manager.
            Region = CreateFilter(() => new RegionFilterItemViewModel(SelectRegionAsync, _dictionaryManager.Radius.Data, _commonGateway));

            Sources = CreateFilter(() => new SourcesFilterItemViewModel(_dictionaryManager, SelectSourcesAsync));
            
            // Clearing sources clears tags. Tags is created further down, but the lambda reads it
            // only when the event fires.
            Sources.ItemCleared += () => Tags.SetSelectedItems(null, true, false);

            DorviraBeforePublication = CreateFilter(() => new DorviraBeforePublicationFilterViewModel(this));

            VehicleType = CreateFilter(() => new VehicleTypeFilterViewModel("Тип ТС", "Любой", ConstantsDictionaries.TransportTypes));

            IsFreeTariff = SettingsService.IsFreeTariff();

            Generations = CreateFilter(() => new GenerationFilterItemViewModel(SelectGenerationsAsync) { IsAvailable = false, IsEnabled = false });

            Models = CreateFilter(() => new ModelFilterItemViewModel(Generations, SelectModelsAsync) { IsAvailable = false });

            // Links Generations back to Models after both exist, since each needs the other.
            Generations.ModelsFilterItemViewModel = Models;

            Brand = CreateFilter(() => new BrandFilterItemViewModel(_dictionaryManager, "Марка", Models, Generations, this, "Все модели", SelectBrandAsync));

            BrandAndModelRecommendations = new BrandAndModelRecommendations(this);

            // The IMV flag comes from user info and is false when there is none.
            PriceDeviation = CreateFilter(() => new PriceDeviationItemViewModel(SettingsService.UserInfo?.UseImv ?? false, ChangePriceDeviationAsync) { IsAvailable = false});

            Price = CreateFilter(() => new PriceFilterItemViewModel("Цена, ₽"));

            Mileage = CreateFilter(() => new MileageFilterViewModel("Пробег, км"));

            EngineVolume = CreateFilter(() => new EngineVolumeFilterViewModel("Объём двигателя, л", "Объём двигателя", SelectEngineVolumeAsync));

            PowerEngine = CreateFilter(() => new PowerEngineFilterViewModel("Мощность двигателя"));

            BodyColor = CreateFilter(() => new BodyColorFilterViewModel(_dictionaryManager, "Цвет кузова", null, SelectBodyColorAsync));

            WheelDrive = CreateFilter(() => new WheelDriveFilterViewModel(_dictionaryManager, "Привод", null, SelectWheelDriveAsync));

            HandDrive = CreateFilter(() => new HandDriveFilterViewModel("Руль", "Любой", ConstantsDictionaries.SteeringWheels));

            // This component takes OnFilterChanged in its constructor; CreateFilter also wires the
            // callback if its type matches.
            AdsTypeComponent = CreateFilter(() => new AdsTypeFilterViewModel(OnFilterChanged));

            // In demo mode the states are a fixed pair of names; otherwise they come from the
            // dictionary manager. IsDemo is read here at construction, before UpdateFilter can
            // change it.
            CarState = CreateFilter(() =>
            {
                var usedConditions = new ConstantModelDto[2];
                var newConditions = new ConstantModelDto[2];
                if (IsDemo)
                {
                    usedConditions[0] = new ConstantModelDto { Name = "Кроме битых" };
                    usedConditions[1] = new ConstantModelDto { Name = "Только битые" };
                    newConditions[0] = new ConstantModelDto { Name = "Частники" };
                    newConditions[1] = new ConstantModelDto { Name = "Автодилеры" };
                }
                return new CarStateFilterViewModel("Состояние", "Любое", IsDemo ? usedConditions : _dictionaryManager.CarStates.Data);
            });

            SelectedOwnersCount = CreateFilter(() => new OwnersCountFilterViewModel("Максимум владельцев по ПТС",
                "Любое", _dictionaryManager.OwnersCount.Data));

            RestrictionsOnRegistrationActions = CreateFilter(() =>
                new RestrictionsOnRegistrationActionsFilterViewModel("Ограничения на регистрационные действия",
                    "Любое", _dictionaryManager.RestrictionsOnRegistrationActions.Data,
                    description: _dictionaryManager.FilterRestrictionDescription.Description));
            
            Tags = CreateFilter(() => new TagsFilterViewModel(_dictionaryManager, "Теги досок объявлений", null, SelectTagsAsync));

            SellerTypeList = CreateFilter(() => new SellerTypeFilterViewModel(_dictionaryManager, "Тип продавца", null, SelectSellerTypeAsync));

            DaysOnSale = CreateFilter(() => new DaysOnSaleFilterViewModel("Дней в продаже"));

            OnlyAutoteka = CreateFilter(() => new OnlyAutotekaFilterViewModel(this));
            // Notification changes go to OnNotificationChanged, and each channel toggle sends
            // analytics with its type and status.
            NotificationsComponent = CreateFilter(() =>
                new SearchNotificationsFilterViewModel(DialogsService, SettingsService, AccountManager, OnNotificationChanged, 
                    (type, status) =>
                    {
                        ClickstreamProvider.Instance.Send(new LorvitraSearchFiltersNotificationsV1(status, type));
                    }));
            CountryManufacture = CreateFilter(() => new CountryManufactureFilterViewModel(_dictionaryManager, "Страна производителя", null, SelectCountryManufactureAsync));
            Years = CreateFilter(() => new YearsFilterViewModel(_defaultYears, "Год выпуска", null, SelectYearAsync));
            TransmissionType = CreateFilter(() => new TransmissionFilterViewModel(_dictionaryManager, "Тип коробки передач", null, SelectTransmissionTypeAsync));
            EngineType = CreateFilter(() => new EngineTypeFilterViewModel(_dictionaryManager, "Тип двигателя", null, SelectEngineTypeAsync));
            BodyType = CreateFilter(() => new BodyTypeFilterViewModel(_dictionaryManager, "Тип кузова", null, SelectBodyTypeAsync));
        }

        /// <summary>
        /// Runs the factory, registers the component in every list it qualifies for, and points its
        /// change callback at OnFilterChanged.
        /// </summary>
        private T CreateFilter<T>(Func<T> creator)
            where T : IFilterViewModel
        {
            var filter = creator();
            
            _filters.Add(filter);

            if (filter is IFilterRestricted restrictedFilter)
            {
                _restrictedFilters.Add(restrictedFilter);
            }

            if (filter is IFilterWithDictionary withDictionary)
            {
                _filtersWithDictionary.Add(withDictionary);
            }

            // BaseFilterItemViewModel is checked first, so a component that is both types is wired
            // only once.
            if (filter is BaseFilterItemViewModel baseFilter)
            {
                baseFilter.SetActionForCatchChanges(OnFilterChanged);
            }
            else if (filter is ToggleControlViewModel toggleFilter)
            {
                toggleFilter.SetActionForCatchChanges(OnFilterChanged);
            }

            return filter;
        }

        /// <summary>
        /// Receives Telegram, email and push flags in that order, matching the tuple built from
        /// filterModel.
        /// </summary>
        private Task OnNotificationChanged((bool, bool, bool) notificationDesc)
        {
            if (filterModel is null)
            {
                return Task.CompletedTask;
            }

            var notificationOld = (filterModel.ForTelegram, filterModel.ForEmail, filterModel.ForPush);
            var notificationNew = notificationDesc;
            // An unchanged set of flags returns without rebuilding or raising events.
            if (notificationOld.ForTelegram == notificationNew.Item1
                && notificationOld.ForEmail == notificationNew.Item2
                && notificationOld.ForPush == notificationNew.Item3)
            {
                return Task.CompletedTask;
            }

            if (defaultFilterModel is not null)
            {
                // Added channels are judged against the loaded baseline rather than the previous
                // edit, so turning a channel off and on again still counts as added.
                var isChanelAdded = IsNotificationChanelAdded((defaultFilterModel.ForTelegram, defaultFilterModel.ForEmail,
                        defaultFilterModel.ForPush),
                    notificationDesc);

                NotificationChanelAdded?.Invoke(isChanelAdded);
            }

            OnFilterChanged(this);
            
            return Task.CompletedTask;
        }

        private async Task SelectRegionAsync()
        {
            var selectedRegions = Region.SelectedRegions?.Select(item => item.DorviraId).VerifyToArray();
            var selectedCities = Region.SelectedCities?.Select(item => item.DorviraId).VerifyToArray();
            // Passes the current selection, radius, excluded regions and recommended regions. The
            // region component itself is passed only when it has filter actions.
            var parameter = new SelectRegionPageViewModelNavigationParameter(
                selectedRegions,
                selectedCities,
                filterModel?.Radius,
                false,
                Region.ExcludedRegions, 
                recommendedRegions: _filterRecommendation?.Regions)
            {
                RegionFilter = Region.FilterActionsViewModel is not null ? Region : null,
            };

            var result = await NavigationManager.
                NavigateAsync<SelectRegionPageViewModel, SelectRegionPageViewModelNavigationParameter,
                    SelectRegionPageViewModelNavigationResult>(parameter);

            // A null result, from a cancelled page, leaves the selection untouched.
            if (result is null)
            {
                return;
            }

            Region.SetSelectedItems(
                result.SelectedRegions.VerifyToArray(),
                result.SelectedCities.VerifyToArray(),
                result.SelectedRadius?.Id,
                true);

            // After applying, the component's show-results action runs, if it has one.
            Region.FilterActionsViewModel?.ShowActionViewModel?.ShowCommand?.InvokeCommand();
        }

        /// <summary>
        /// Sends the current deviation bounds, both absolute and in percent, and applies the page's
        /// result with the last flag true.
        /// </summary>
        private async Task ChangePriceDeviationAsync()
        {
            var navParams = new SelectPriceDeviationPageViewModelParameter(
                PriceDeviation.Min,
                PriceDeviation.Max,
                PriceDeviation.MinPercents,
                PriceDeviation.MaxPercents,
                PriceDeviation.IsPercent,
                PriceDeviation.IsAdsWithoutMarket);
            
            var result = await NavigationManager.NavigateAsync<SelectPriceDeviationPageViewModel, SelectPriceDeviationPageViewModelParameter, SelectPriceDeviationPageViewModelResult>(navParams);
            
            if (result is null)
            {
                return;
            }

            PriceDeviation.SetData(
                result.Min,
                result.Max,
                result.MinPercent,
                result.MaxPercent,
                result.IsPercent,
                result.IsAdsWithoutMarket,
                true);
        }

        private async Task SelectSourcesAsync()
        {
            // The current source ids go into parameter.Data, which is later compared with the
            // result to find removed sources.
            var parameter = new NavigationParameter<int[]>(Sources.SelectedItems.VerifyToIdsArray());
            var result = await NavigationManager.
               NavigateAsync<SelectSourcesPageViewModel, NavigationParameter<int[]>, NavigationResult<int[]>>(parameter);

            if (result == null)
                return;

            if (parameter.Data.IsNotNullOrEmpty() && result.Model != null)
            {
                // Removed sources are the old ids missing from the result. For example, old [1,2]
                // and new [1] give [2], and tags whose ExternSource is 2 are dropped.
                var excludedSources = parameter.Data?.Except(result.Model);
                if (excludedSources.IsNotNullOrEmpty() && Tags.SelectedItems.IsNotNullOrEmpty()) 
                {
                    // A tag without ExternSource maps to 0 here, so it is kept unless 0 was
                    // removed.
                    var newtags = Tags.SelectedItems.Where(tag => !excludedSources.Contains(tag.ExternSource.GetValueOrDefault())).Select(tag => tag.Id);
                    Tags.SetSelectedItems(newtags, true, false);
                }
            }

            Sources.SetSelectedItems(result.Model, true, false);
        }

        private async Task SelectBrandAsync()
        {
            // The free-tariff warning stops brand selection when it is shown.
            if (!await TariffEnd())
                return;
            
            var parameter = new SelectBrandPageViewModelNavigationParameter(
                Brand.Items.ToArray(),
                Brand.SelectedItems?.ToArray(),
                null,
                filterModel?.IsBrandsExclude,
                Brand.AvailableBrands,
                Brand);
            var result = await NavigationManager.NavigateAsync<SelectBrandPageViewModel, SelectBrandPageViewModelNavigationParameter, SelectBrandPageViewModelNavigationResult>(parameter);

            if (result is null || filterModel is null)
            {
                return;
            }

            // The filter change check runs straight after the brand component takes the result.
            Brand.FillFrom(result, true);

            CheckIsFilterChangedInternal();

            Brand.FilterActionsViewModel?.ShowActionViewModel?.ShowCommand?.InvokeCommand();
        }

        private async Task SelectModelsAsync()
        {
            if (!await TariffEnd())
                return;
            
            var parameter = new SelectModelOrGenerationPageViewModelNavigationParameter
            {
                Models = Models.Models.VerifyToArray(),
                SelectedModels = Models.SelectedModels,
                Title = "Модели",
                SelectedMarks = Brand.SelectedItems?.ToArray(),
                AvailableModels = Models.AvailableModels,
                ModelsFilterItemViewModel = Models,
                FilterActionsViewModel = Models.FilterActionsViewModel,
                BrandFilterItem = Brand
            };
            var result = await NavigationManager.NavigateAsync<SelectModelOrGenerationPageViewModel, SelectModelOrGenerationPageViewModelNavigationParameter, SelectModelOrGenerationPageViewModelNavigationResult>(parameter);

            // The result is passed on whether or not the page returned one.
            Models.FillFrom(result);
        }

        private async Task SelectGenerationsAsync()
        {
            if (!await TariffEnd())
                return;
            
            var parameter = new SelectModelOrGenerationPageViewModelNavigationParameter
            {
                Models = Models.Models.VerifyToArray(),
                SelectedModels = Models.SelectedModels,
                Title = "Поколения",
                AvailableModels = Models.AvailableModels,
                SelectedMarks = Brand.SelectedItems?.ToArray(),
                SelectedGenerations = Generations.SelectedGenerations,
                IsModels = false,
                GenerationsFilterItemViewModel = Generations.FilterActionsViewModel is not null ? Generations : null,

                FilterActionsViewModel = Generations.FilterActionsViewModel
            };
            var result = await NavigationManager.NavigateAsync<SelectModelOrGenerationPageViewModel, SelectModelOrGenerationPageViewModelNavigationParameter, SelectModelOrGenerationPageViewModelNavigationResult>(parameter);

            // The result is passed on whether or not the page returned one.
            Generations.FillFrom(result);
        }

        private async Task SelectBodyColorAsync()
        {
            var parameter = new NavigationParameter<int[]>(BodyColor.SelectedItems.VerifyToIdsArray());
            var result = await NavigationManager.
                NavigateAsync<SelectBodyColorPageViewModel, NavigationParameter<int[]>, NavigationResult<int[]>>(parameter);

            if (result is null)
            {
                return;
            }
            BodyColor.SetSelectedItems(result.Model, true, false);
        }

        private async Task SelectBodyTypeAsync()
        {
            var parameter = new SelectBodyTypePageViewModelNavigationParameter
            (
                BodyType.SelectedItems.VerifyToIdsArray(),
                BodyType.Items.VerifyToIdsArray()
            );
            var result = await NavigationManager.
                NavigateAsync<SelectBodyTypePageViewModel, SelectBodyTypePageViewModelNavigationParameter, NavigationResult<int[]>>(parameter);

            if (result is null)
            {
                return;
            }
            BodyType.SetSelectedItems(result.Model, true, false);
        }

        private async Task SelectTagsAsync()
        {
            var parameter = new NavigationParameter<int[]>(Tags.SelectedItems.VerifyToIdsArray());

            var result = await NavigationManager.
                NavigateAsync<SelectTagsPageViewModel, NavigationParameter<int[]>, NavigationResult<int[]>>(parameter);

            if (result is null)
            {
                return;
            }

            Tags.SetSelectedItems(result.Model, true, false);

            // Selecting tags adds their external sources to Sources, so tags and sources stay
            // consistent; this is the reverse of the pruning in SelectSourcesAsync.
            if (Tags.SelectedItems.IsNotNullOrEmpty())
            {
                var externSources = Tags.SelectedItems.Where(it => it.ExternSource.HasValue).Select(tag => tag.ExternSource.Value).Distinct();
                var sources = Sources.SelectedItems.VerifyToIdsArray().ToList();
                sources.AddRange(externSources);
                Sources.SetSelectedItems(sources, true, false);
            }
        }

        private async Task SelectSellerTypeAsync()
        {
            var parameter =
                new SelectSellerTypePageViewModelNavigationParameter(
                    SellerTypeList.SelectedItems.VerifyToIdsArray(),
                    false, SellerTypeList.FilterActionsViewModel is not null ? SellerTypeList : null);
            var result = await NavigationManager.
                NavigateAsync<SelectSellerTypePageViewModel, SelectSellerTypePageViewModelNavigationParameter, NavigationResult<int[]>>(parameter);

            if (result is null)
            {
                return;
            }
            SellerTypeList.SetSelectedItems(result.Model, true, false);
        }

        private async Task SelectYearAsync()
        {
            // Years from the latest dictionary, or the default range 1980 to
            // Constants.MaxYearFilter; the same list is used for both wheels.
            var values = (_filterDictionary?.Years ?? _defaultYears).Select(c => (double?)c).ToArray();
            var filter = Years;
            var title = "Год выпуска";
            await ShowFromToWheelPageAsync(filter, title, values, values);
        }

        private async Task SelectEngineVolumeAsync()
        {
            // Volumes from the latest dictionary, or the default range starting at 0.8 with step
            // 0.1.
            var values = (_filterDictionary?.Volumes ?? _defaultEngineVolumes).Select(c => (double?)c).ToArray();
            var filter = EngineVolume;
            var title = "Объём двигателя, л";
            await ShowFromToWheelPageAsync(filter, title, values, values);
        }

        private Task SelectCountryManufactureAsync()
        {
            // The generic title "Страна" is used when the component has filter actions; otherwise
            // the component's own title is used.
            var title = CountryManufacture.FilterActionsViewModel is null
                ? CountryManufacture.Title
                : "Страна";
            
            return ShowItemsPageAsync(
                CountryManufacture,
                title,
                CountryManufacture.Items,
                SendAnalyticsOnApply);
            
            // Sends the names of the selected countries; ShowItemsPageAsync calls this only when
            // the selection changed and the component has filter actions.
            void SendAnalyticsOnApply(ItemsPageViewModelNavigationResult result)
            {
                var selected = result.SelectedItems.Select(c => c.Name);
                ClickstreamProvider.Instance.Send(new LorvitraFilterShowV0(
                    data: selected,
                    type: "country"
                ));
            }
        }

        private Task SelectEngineTypeAsync()
        {
            return ShowItemsPageAsync(EngineType, EngineType.Title, EngineType.Items);
        }

        private Task SelectTransmissionTypeAsync()
        {
            return ShowItemsPageAsync(TransmissionType, TransmissionType.Title, TransmissionType.Items);
        }

        private Task SelectWheelDriveAsync()
        {
            return ShowItemsPageAsync(WheelDrive, WheelDrive.Title, WheelDrive.Items);
        }

        /// <summary>
        /// Shows a generic item picker for a constant-list component, applies the result, and, for
        /// components with filter actions, refreshes the dictionary and shows results when the
        /// selection changed.
        /// </summary>
        private async Task ShowItemsPageAsync(
            ConstantModelItemsFilterItemViewModel filterItemViewModel,
            string title,
            IEnumerable<ConstantModelDto> items,
            Action<ItemsPageViewModelNavigationResult> analyticsActionOnApply = null)
        {
            var parameter = new ItemsPageViewModelNavigationParameter
            {
                Title = title,
                Items = items,
                SelectedItems = filterItemViewModel.SelectedItems,
                IsOnlyOneCanBeSelected = filterItemViewModel.IsOnlyOneCanBeSelected,
                ConstantModelItemsFilterItemViewModel = filterItemViewModel.FilterActionsViewModel is not null ? filterItemViewModel : null
            };

            var result = await NavigationManager.ShowItemsPageAsync(parameter);

            if (result is not null)
            {
                // Old ids are captured before applying so the result can be compared with the
                // previous selection.
                var oldIds = filterItemViewModel.SelectedItems.VerifyToIdsArray();
                
                filterItemViewModel.SetSelectedItems(result.SelectedItems.VerifyToIdsArray(), true, false);

                var filterActionsViewModel = filterItemViewModel.FilterActionsViewModel;
                // SequenceEqual is order-sensitive, so a different order of the same ids also
                // counts as a change.
                if (filterActionsViewModel is not null 
                    && !oldIds.SequenceEqual(result.SelectedItems.VerifyToIdsArray()))
                {
                    analyticsActionOnApply?.Invoke(result);
                    logger.InformationEx("LORVITRA-9779");
                    // Awaited here, unlike the debounced command in OnFilterChanged, so the
                    // dictionary is requested before the show-results action runs.
                    await UpdateFilterDictionaryAsync();

                    filterActionsViewModel.ShowActionViewModel?.ShowCommand?.InvokeCommand();
                }
            }
        }

        /// <summary>
        /// Shows the from/to wheel page. For components with filter actions it updates the ad count
        /// live while the user scrolls, and it applies the chosen range only on a non-null result.
        /// </summary>
        private async Task ShowFromToWheelPageAsync(MinMaxFilterItemViewModel filterItemViewModel, string title,
            double?[] fromValue, double?[] toValues)
        {
            // Filter actions decide the apply text ("Показать" or "Применить") and whether live
            // counting is wired up.
            var filterActionsViewModel = filterItemViewModel.FilterActionsViewModel;
            var parameter = new FromToPageGenericNavigationParameter<double?>
            {
                Title = title,
                FromValue = fromValue,
                ToValue = toValues,
                FromSelectedValue = (double?)filterItemViewModel.SelectedMinValue,
                ToSelectedValue = (double?)filterItemViewModel.SelectedMaxValue,
                ApplyText = filterActionsViewModel is null ? "Применить" : "Показать",
                ApplySecondaryText = filterActionsViewModel?.ShowActionViewModel?.CountOfAdsString
            };
            
            // Captured from the first SelectionChanged event; until then the count and loading
            // handlers do nothing.
            IFromToPageViewModel<double?> pageViewModel = null;
            var subscriptions = new CompositeDisposable();

            if (filterActionsViewModel is not null)
            {
                // Live updates are wired only for components with filter actions.
                parameter.SelectionChanged += SelectionChangedHandler;

                filterActionsViewModel
                    .ShowActionViewModel?
                    .WhenAnyValue(a => a.CountOfAdsString)
                    .Subscribe(CountOfAdsStringChanged)
                    .DisposeWith(subscriptions);

                filterActionsViewModel
                    .ShowActionViewModel?
                    .WhenAnyValue(a => a.IsCountingAds)
                    .Subscribe(IsCountingAdsChanged)
                    .DisposeWith(subscriptions);
            }

            var result = await NavigationManager.ShowFromToWheelPageAsync(parameter);
            // The subscriptions last only while the page is open, so later count changes do not
            // reach a closed page.
            subscriptions.Dispose();
            
            if (result is not null)
            {
                // The chosen range replaces the values the live-preview handler set back while the
                // page was open.
                filterItemViewModel.SetValues(result.SelectedValueFrom, result.SelectedValueTo, true, false);

                if (filterActionsViewModel is not null)
                {
                    // Sends the chosen from and to values with a fixed type tag.
                    var options = new double?[] { result.SelectedValueFrom, result.SelectedValueTo };
                    ClickstreamProvider.Instance.Send(new LorvitraFilterShowV0(
                        data: options,
                        type: "release_year"
                    ));
                    filterActionsViewModel.ShowActionViewModel?.ShowCommand?.InvokeCommand();
                }
            }

            // Copies the latest count text to the open page's secondary apply text.
            void CountOfAdsStringChanged(string value)
            {
                if (pageViewModel is null)
                {
                    return;
                }

                pageViewModel.ApplySecondaryText = filterActionsViewModel.ShowActionViewModel.CountOfAdsString;
            }

            // Mirrors the counting state onto the open page's loading indicator.
            void IsCountingAdsChanged(bool value)
            {
                if (pageViewModel is null)
                {
                    return;
                }

                pageViewModel.IsLoading = value;
            }

            // For a live preview, the component briefly takes the wheel selection, the count
            // callback runs, and the component then returns to the values it had when the page
            // opened, so nothing is applied until the user confirms.
            void SelectionChangedHandler(object sender, IFromToPageViewModel<double?> viewModel)
            {
                pageViewModel = viewModel;
                
                filterItemViewModel.SetValues(viewModel.FromSelected?.Item, viewModel.ToSelected?.Item, false, false);

                filterActionsViewModel
                    .ShowActionViewModel?
                    .OnFilterChangedCallbackCommand?
                    .InvokeCommand();
                
                // Reads the values stored in the parameter when the page opened, not the live
                // selection.
                filterItemViewModel.SetValues(parameter.FromSelectedValue, parameter.ToSelectedValue, false, false);
            }
        }

        private async Task ShowAutotekaFilterAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraSearchFiltersPrecheckV0());
            
            await AutotekaUtils.ShowAutotekaFilterAsync(SettingsService, NavigationManager, filterModel, this, tariffManager);
            // Notifies subclass listeners after the Autoteka flow, whether or not anything changed
            // there.
            CurrentFilterUpdatedSubject?.OnNext(Unit.Default);
        }

        /// <summary>
        /// The finally block sends the "precheck" analytics with IsAutotekaFilterEnabled whichever
        /// path is taken.
        /// </summary>
        private async Task ChangeIsAdsOnlyWithAutotekaAsync()
        {
            try
            {
                // When the filter is enabled, only the local flag flips, and the
                // IsOnlyAdsWithAutoteka subscription handles the rebuild.
                if (IsAutotekaFilterEnabled)
                {
                    IsOnlyAdsWithAutoteka = !IsOnlyAdsWithAutoteka;
                    return;
                }

                var tariff = ConstUtils.GetTariffGroup(SettingsService);

                // Free and Comfort tariffs get an upsell to Business instead of the filter.
                if (tariff is TariffGroupTypeEnum.Free or TariffGroupTypeEnum.Comfort)
                {
                    await AutotekaUtils.OpenUpSalePopup(
                        NavigationManager,
                        tariffManager, 
                        TariffGroupEnum.Business, 
                        "Предпроверка и\u00A0фильтры от\u00A0Автотеки в\u00A0тарифе «Бизнес»",
                        "Помогут отсеять проблемные авто, например: с\u00A0крупными ДТП, в\u00A0залоге или\u00A0после работы в\u00A0такси",
                        "ImgAutotekaInfoPreCheck");
                    return;
                }

                // Other tariffs without the filter enabled are shown the mock filter page.
                await NavigationManager.ShowSearchAutotekaFilterMockPageAsync();
            }
            finally
            {
                ClickstreamProvider.Instance.Send(new LorvitraSearchFiltersOptionToggleV1(IsAutotekaFilterEnabled.ToOnOffClickstream(), "precheck"));
            }
        }
    }
}
