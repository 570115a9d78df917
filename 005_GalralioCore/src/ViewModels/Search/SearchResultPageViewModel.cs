/*
 * Drives the car search results tab. A CarAdvertsViewModel pulls pages through LoadItems and uses
 * GetSkipValue to take the id of the last loaded item as the paging cursor. A background task is
 * started only while the list is in online mode and the page is on screen; it gets the newest item
 * id and delivers fresh cars to NewCarsAvailable, which inserts them after any blocked cars.
 * Tariff and user-info streams decide whether paywalled (blocked) cars are shown, whether
 * onboarding tooltips run, and whether recommendations load when a page comes back short. A shared
 * NewSearchFilterPageViewModel backs the fast-filter flow (brand, then model, then generation),
 * and every filter section shares one show-action view model.
 */
using Dorvira.Clickstream.Client;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Logger;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Account;
using Galralio.Core.Managers.Common;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Managers.Filters;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Managers.Recommender;
using Galralio.Core.Managers.Search;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.Dto.Mobile;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestResponses.Games;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.BackgroundTask.Interfaces;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Gateway;
using Galralio.Core.Services.Network;
using Galralio.Core.Services.PeriodicTasks;
using Galralio.Core.Services.Platform;
using Galralio.Core.Services.Rights;
using Galralio.Core.Services.Settings;
using Galralio.Core.Services.SignalR;
using Galralio.Core.Services.TrialPeriodState;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Common.Filters;
using Galralio.Core.ViewModels.Controls;
using Galralio.Core.ViewModels.Games.WheelFortune;
using Galralio.Core.ViewModels.Search.Adapter;
using Galralio.Core.ViewModels.Search.Components;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Core.ViewModels.Search.Items;
using Galralio.Core.ViewModels.Tariffs;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using static Galralio.Core.ViewModels.Search.Items.SearchResultItemViewModel;

namespace Galralio.Core.ViewModels.Search
{
    /// <summary>
    /// Tab-selection callbacks run deep links queued by Prepare, and OnInterceptTabSelection
    /// reports whether the search onboarding tooltips are still pending.
    /// </summary>
    public class SearchResultPageViewModel : BasePageViewModel, ITabSelectionViewModelAware, IBuyBaseTariffViewVm
    {
        /// <summary>
        /// Page size handed to CarAdverts. It is also the short-page threshold in LoadItems: a page
        /// of 12 cars is below 30, so recommendations are fetched.
        /// </summary>
        private const int PageSize = 30;
        private readonly IAccountManager _accountManager;
        private readonly IAdjustAnalyticsService _adjustService;
        /// <summary>
        /// One random key per page instance, sent with every GetCarsAsync call, so all search
        /// requests from this page carry the same key.
        /// </summary>
        private readonly string _analyticsKey = Guid.NewGuid().ToString();
        private readonly IAuthorizationService _authorizationService;
        private readonly ICheckNewCarsBackgroundTask _checkNewCarsBackgroundTask;
        private readonly ICommonGateway _commonGateway;
        private readonly ICommonManager _commonManager;
        private readonly IDialogsService _dialogsService;
        private readonly IDictionaryManager _dictionaryManager;
        private readonly IFiltersManager _filtersManager;
        /// <summary>
        /// Maps car id to its item view model. GetItemVm and GetBlockedItems fill it, and it is
        /// cleared when the first page loads. OpenCar uses it to reuse a loaded item, and
        /// NewCarsAvailable uses it to apply feed updates to items already on screen.
        /// </summary>
        private readonly ConcurrentDictionary<int, SearchResultItemViewModel> _itemsDict = new ConcurrentDictionary<int, SearchResultItemViewModel>();
        private readonly IMobileManager _mobileManager;
        private readonly IRightsService _rightsService;
        private readonly ISearchManager _searchManager;
        /// <summary>
        /// Reset and attached as the SignalR progress listener only while a first page loads. It is
        /// detached in LoadItems' finally block.
        /// </summary>
        private readonly SearchProgressAdapter _searchProgressAdapter;
        private readonly ISettingsService _settingsService;
        private readonly ISignalrService _signalrService;
        private readonly ITimeService _timeService;
        /// <summary>
        /// The filter model shared by the fast-filter control, the brand/model/generation steps and
        /// the ads-count preview.
        /// </summary>
        private readonly NewSearchFilterPageViewModel _newSearchFilterPageViewModel;
        private readonly INetworkService _networkService;
        private readonly IRecommenderManager _recommenderManager;
        /// <summary>
        /// One show-action instance that PrepareFastFiltersViewModelCreationAsync attaches to every
        /// filter section, so the count preview and the apply button are shared.
        /// </summary>
        private readonly FilterShowActionViewModel _filterShowActionViewModel;
        /// <summary>
        /// Applies the fast filter and refreshes the list in place. The reset-navigation variant on
        /// the next line returns to the main page and closes this one instead.
        /// </summary>
        private readonly ICommand _fastFilterApplyCommand;
        private readonly ICommand _fastFilterApplyWithResetNavigationCommand;
        private readonly IPlatformDisplayHelper _displayHelper;
        /// <summary>
        /// Static, so it is shared across instances. It holds the last UseImv value that
        /// PrepareAndRefreshAsync saw. A change in that flag makes it report that a reload is
        /// needed.
        /// </summary>
        private static bool? _isImv = false;
        /// <summary>
        /// Number of blocked cars at the top of the list. New cars are inserted at this index so
        /// they land below the blocked ones. RemoveBlockedCars resets it to 0.
        /// </summary>
        private volatile int _blockedCarsCount;
        private volatile bool _hasEmail;
        /// <summary>
        /// Mirrors the DiffPercent table setting and is passed to the filter page.
        /// </summary>
        private bool _isDiffPercents;
        private volatile bool _isFreeTariff;
        /// <summary>
        /// True when fewer than two saved searches are active. ShowFilterAsync opens the filter
        /// editor only in that case, and otherwise offers the saved-searches list.
        /// </summary>
        private bool _isOneFilterSelected;
        private bool _isCurrentOnlyFilterSelected;
        private bool _isCurrentFilterEmpty;
        private volatile bool _isTelegramEnable;
        /// <summary>
        /// Makes the first LoadItems call run InitializeDataAsync. InitializeDataAsync clears it on
        /// entry, so it runs once.
        /// </summary>
        private bool _needInitialize = true;
        /// <summary>
        /// Set by Prepare from a deep link and used up the next time this tab is selected.
        /// </summary>
        private volatile bool _needOpenMySearches;
        /// <summary>
        /// Count of new cars inserted while the user was scrolled away from the top. It feeds the
        /// new-ads badge and resets when the top is reached or the badge is tapped.
        /// </summary>
        private int _newAdsCount;
        /// <summary>
        /// Baseline table settings. PrepareAndRefreshAsync compares freshly fetched settings
        /// against it to decide whether the list must reload.
        /// </summary>
        private TableUserModelDto _tableSettings;
        private bool _userAgrementOpeningRequested;
        /// <summary>
        /// Trial countdown subscription. CheckDemo disposes and replaces it, so only one countdown
        /// runs.
        /// </summary>
        private IDisposable _intervalDisposable;
        private MyProfileDto _userProfile;
        /// <summary>
        /// Wheel types still allowed. GetWheelFortuneModel removes each one after it is set up
        /// successfully, and the appearance subscription ends once the list is empty.
        /// </summary>
        private List<WheelFortuneType> _wheels;
        /// <summary>
        /// Source for in-flight page loads. GotoSearchSettingsAsync cancels it and replaces it, so
        /// loads already running stop while later loads get a fresh token.
        /// </summary>
        private CancellationTokenSource _searchCancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// The full recommendation list. Only the first 10 become RecommendedItems, but the whole
        /// array is passed to the recommendations page.
        /// </summary>
        private CarModelDto[] _recommendedCars;
        /// <summary>
        /// Feature toggle read in HandleUserInfoUpdate. While it is false, LoadRecommendations does
        /// nothing.
        /// </summary>
        private bool _hasRecommenderAB;
        private bool _hasFilters;
        /// <summary>
        /// True while the search onboarding tooltips are still to be shown. While set, blocked cars
        /// are held back and tab selection is intercepted.
        /// </summary>
        private bool _showTooltips;
        /// <summary>
        /// Guards against starting the tooltip sequence twice, and makes NewCarsAvailable ignore
        /// pushes while tooltips are on screen.
        /// </summary>
        private bool _showingTooltips;
        /// <summary>
        /// Blocked cars held back during the tooltip sequence. ShowTooltips inserts them at the top
        /// afterwards.
        /// </summary>
        private CarModelDto[] _pendingBlockedCars;
        /// <summary>
        /// Placeholder item shown as the first list entry during the tooltips. It is removed when
        /// the sequence ends.
        /// </summary>
        private SearchResultItemViewModel _fakeCarAdvertItem;

        public SearchResultPageViewModel(ISearchManager searchManager,
                                         IAccountManager accountManager,
                                         ISettingsService settingsService,
                                         IDialogsService dialogsService,
                                         ICheckNewCarsBackgroundTask checkNewCarsBackgroundTask,
                                         IRightsService rightsService,
                                         FreeTariffPeriodicTasks freeTariffPeriodicTasks,
                                         IAuthorizationService authorizationService,
                                         ICommonGateway commonGateway,
                                         IDictionaryManager dictionaryManager,
                                         IMobileManager mobileManager,
                                         ICommonManager commonManager,
                                         ISignalrService signalrService,
                                         IAdjustAnalyticsService adjustService,
                                         TrackingPermissionPeriodicTasks trackingPermission,
                                         IFiltersManager filtersManager,
                                         ITimeService timeService,
                                         INetworkService networkService,
                                         IRecommenderManager recommenderManager,
                                         IPlatformDisplayHelper displayHelper)
        {
            // ItemsLoading starts as true, so the throttled IsEmpty rule below cannot show the
            // empty state before the first page arrives.
            BigCarAdverts = true;
            IsAtTop = true;
            ItemsLoading = true;
            FirstItemsLoadingMessage = string.Empty;

            // LoadItems supplies each page and GetSkipValue computes the paging cursor from the
            // loaded items. The adverts view model is disposed together with the page's command
            // disposables.
            this.CarAdverts = new CarAdvertsViewModel(PageSize, this.LoadItems, this.GetSkipValue, this.IsFirstAppearingObservable, true, "search", this.Banners);
            // While a page loads, new-car polling is paused; it resumes afterwards. Dispose
            // removes both handlers.
            this.CarAdverts.StartLoadingEvent += this.BeforeLoadingItems;
            this.CarAdverts.EndLoadingEvent += this.AfterLoadingItems;
            this.CarAdverts.DisposeWith(this.CommandDisposables);

            _searchManager = searchManager;
            _accountManager = accountManager;
            _settingsService = settingsService;
            _checkNewCarsBackgroundTask = checkNewCarsBackgroundTask;
            _dialogsService = dialogsService;
            _rightsService = rightsService;
            _authorizationService = authorizationService;
            _dictionaryManager = dictionaryManager;
            _filtersManager = filtersManager;
            _signalrService = signalrService;
            _adjustService = adjustService;
            _mobileManager = mobileManager;
            _commonManager = commonManager;
            _commonGateway = commonGateway;
            _timeService = timeService;
            _networkService = networkService;
            _recommenderManager = recommenderManager;
            _displayHelper = displayHelper;

            _newSearchFilterPageViewModel = new NewSearchFilterPageViewModel();

            // Starts the SignalR connection early without waiting. LoadItems still awaits
            // StartAsync before each first page, because the progress listener needs a live
            // connection.
            _signalrService.StartAsync().FireAndForget();

            this._tableSettings = ConstUtils.GetDefaultTableUserSettings(this._settingsService);

            // The sort component works on the same adverts list, and its IsOnline flag decides
            // elsewhere in this class whether polling runs and whether sort and period are sent.
            this.SearchSortComponent = new SearchSortComponent(this.CarAdverts);

            this._searchProgressAdapter = new SearchProgressAdapter(this);

            // Actions on a regular item are enabled only while CarAdverts is enabled. The command
            // is built with a 2000 ms debounce value and does not toggle the page busy state.
            this.ShowActionsCommand = this.CreateCommandFromTask<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult>(this.ShowActionsAsync, this.CarAdverts.IsEnableObservable, notifyIsBusyChanged: false, debounceMs: 2000);
            // Blocked items use one of the next two commands, chosen per car in GetBlockedItems.
            this.ShowBlockedAlertCommand = this.CreateCommandFromTask<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult>(this.ShowBlockedAlertAsync, this.CarAdverts.IsEnableObservable, notifyIsBusyChanged: false);
            this.ShowBlockedDelayedAlertCommand = this.CreateCommandFromTask<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult>(this.ShowBlockedDelayedAlert, this.CarAdverts.IsEnableObservable, notifyIsBusyChanged: false);
            this.GotoFilterCommand = this.CreateCommandFromTask(ShowFilterAsync);
            this.GotoSearchSettingsCommand = this.CreateCommandFromTask(GotoSearchSettingsAsync);
            this.SelectFilterCommand = this.CreateCommandFromTask(SelectFilter, CarAdverts.IsEnableObservable, notifyIsBusyChanged: false);
            this.ShowNewLotsCommand = this.CreateCommandFromAction(this.ShowNewLots);
            this.OpenMarkModelGenerationCommand = this.CreateCommandFromTask(OpenMarkModelGenerationForFastSearchStartAsync);
            this.BuyBaseTariffCommand = this.CreateCommandFromTask(BuyBaseTariffAsync);
            this.LearnMoreBaseTariffCommand = this.CreateCommandFromTask(LearnMoreBaseTariffAsync);
            this.MoreRecommendationsCommand = this.CreateCommandFromTask(ShowMoreRecommendations);
            this.AllRecommendationsCommand = this.CreateCommandFromTask(ShowAllRecommendations);

            _newSearchFilterPageViewModel = new NewSearchFilterPageViewModel();
            _fastFilterApplyCommand = this.CreateCommandFromTask(this.ApplyFastFilterAsync);
            _fastFilterApplyWithResetNavigationCommand = this.CreateCommandFromTask(this.ApplyFastFilterAndResetNavigationAsync);

            _filterShowActionViewModel = new FilterShowActionViewModel
            {
                ShowCommand = _fastFilterApplyCommand
            };

            // Each filter change recounts matching ads for the preview button, with a debounce
            // value of 0.
            _filterShowActionViewModel.OnFilterChangedCallbackCommand = this.CreateCommandFromTask(() => UpdateCarsCountAsync(_filterShowActionViewModel), notifyIsBusyChanged: false, debounceMs: 0);

            // Runs without being awaited, so the constructor goes on while the filter model
            // initialises and the sections get their shared show action.
            PrepareFastFiltersViewModelCreationAsync().FireAndForget();

            this.FastFiltersControlViewModel = new FastFiltersControlViewModel(_newSearchFilterPageViewModel, GotoFilterCommand, _fastFilterApplyCommand);

            CarAdverts.ConnectObservables();

            commonGateway.BeginRefreshCache();

            // The background task asks for the id of the first (newest) item to know where to
            // resume, and hands any newer cars to NewCarsAvailable.
            _checkNewCarsBackgroundTask.LastCarIdAction = this.GetNewestAddedToTheListItemId;
            _checkNewCarsBackgroundTask.NewCarsAction = this.NewCarsAvailable;

            // Demo sessions skip all tariff and user-info tracking below.
            if (!IsDemo)
            {
                // Seeded from the cached user info, then kept current by every value of the
                // periodic user-info stream.
                _isFreeTariff = settingsService.UserInfo.IsFreeTariff;
                var vmObservable = _authorizationService.UserInfoPeriodicObservable
                    .Where(vm => vm != null)
                    .Select(vm => vm.IsFreeTariff);

                vmObservable
                    .Subscribe(v => _isFreeTariff = v)
                    .DisposeWith(this.SubscriptionDisposables);

                // StartWith makes this run once at construction with the current tariff, and
                // DistinctUntilChanged makes it run again only when the tariff flips. For example,
                // going from free to paid passes false, which removes the blocked cars; both
                // directions then reload the filters and refresh the list.
                vmObservable.StartWith(_isFreeTariff)
                    .DistinctUntilChanged()
                    .Subscribe(a =>
                    {
                        if (!a)
                        {
                            RemoveBlockedCars();
                        }

                        LoadFiltersAsync(true).FireAndForget();

                        CarAdverts.InvokeRefresh();
                    })
                    .DisposeWith(this.SubscriptionDisposables);

                // Skips the first value this stream emits. Later updates may open agreement pages
                // or update the tooltip and recommender flags.
                _authorizationService.UserInfoObservable
                    .Skip(1)
                    .Subscribe(HandleUserInfoUpdate)
                    .DisposeWith(this.SubscriptionDisposables);
            }

            // WhenAnyValue emits the current value on subscribe, so Skip(1) leaves only real
            // toggles. Switching to online starts polling, and switching to offline stops it.
            this.WhenAnyValue(a => a.SearchSortComponent.IsOnline)
                .Skip(1)
                .Subscribe(val => SetOnline(val))
                .DisposeWith(this.SubscriptionDisposables);

            // The empty state shows only when the list is empty and nothing is loading. The 100 ms
            // throttle lets both values settle before IsEmpty is set.
            this.WhenAnyValue(o => o.CarAdverts.IsEmpty, o => o.ItemsLoading)
                .ThrottleMs(100)
                .Subscribe(o => this.IsEmpty = o.Item1 && !o.Item2)
                .DisposeWith(this.SubscriptionDisposables);

            this.WhenAnyValue(vm => vm.IsAtTop)
                .Subscribe(
                    (isAtTop) =>
                    {
                        // Reaching the top of the list hides the new-ads badge.
                        if (isAtTop)
                        {
                            this.HasNewAds = false;
                        }
                    })
                .DisposeWith(this.SubscriptionDisposables);

            // For free-tariff users whose search onboarding flag is not set, the free-tariff
            // periodic tasks run 150 ms after the first appearance.
            if (_isFreeTariff && !settingsService.UserInfo.HasOnboarding(TooltipOnboardings.Search))
            {
                this.IsFirstAppearingObservable.Delay(TimeSpan.FromMilliseconds(150)).Subscribe(_ =>
                {
                    freeTariffPeriodicTasks.Run();
                }).DisposeWith(this.SubscriptionDisposables);
            }

            // On every appearance the status bar colours are re-applied, and the fast filters pick
            // up the IMV flag. The flag defaults to true when user info is missing.
            IsAppearingObservable.Where(a => a).Subscribe(_ =>
            {
                SetStatusBarColor();
                FastFiltersControlViewModel.UseImv = _settingsService.UserInfo?.UseImv ?? true;
            }).DisposeWith(SubscriptionDisposables);
            // After a theme change the status bar is re-applied 500 ms later on the main thread.
            HProvider.Shared.RequestedThemeObservable.DelayMs(500).ObserveOn(RxApp.MainThreadScheduler).Subscribe(_ => SetStatusBarColor()).DisposeWith(SubscriptionDisposables);

            _wheels = this._settingsService.UserInfo?.AllowWheelFortunes?.ToList();
            // TakeWhile is checked on each appearance and ends the subscription once no wheel
            // types remain. Appearances are throttled to 2000 ms before a wheel is tried.
            this.IsAppearingObservable.Where(a => a).TakeWhile(_ => _wheels.IsNotNullOrEmpty()).ThrottleMs(2000).ObserveOn(RxApp.MainThreadScheduler).Subscribe(_ => TryShowWheelFortune().FireAndForget()).DisposeWith(SubscriptionDisposables);
            CarAdverts.ConnectObservables();

            // On iOS only, the tracking-permission task runs once, at the first appearance that
            // lasts through a 3000 ms throttle.
            if (HProvider.Shared.DevicePlatform == HDevicePlatform.iOS) {
                IsAppearingObservable.ThrottleMs(3000).Where(a => a).Take(1).Subscribe(val => trackingPermission.Run()).DisposeWith(this.SubscriptionDisposables);
            }
        }

        public FastFiltersControlViewModel FastFiltersControlViewModel { get; }
        public CarAdvertsViewModel CarAdverts { get; }
        public ReactiveCommand<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult> ShowActionsCommand { get; }
        public ReactiveCommand<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult> ShowBlockedAlertCommand { get; }
        public ReactiveCommand<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult> ShowBlockedDelayedAlertCommand { get; }

        public ICommand GotoSearchSettingsCommand { get; }
        public ICommand GotoFilterCommand { get; }
        public ICommand ShowNewLotsCommand { get; }
        public ICommand OpenMarkModelGenerationCommand { get; }
        public ICommand BuyBaseTariffCommand { get; }
        public ICommand LearnMoreBaseTariffCommand { get; }
        public ICommand MoreRecommendationsCommand { get; }
        public ICommand AllRecommendationsCommand { get; }
        public ReactiveCommand<Unit, Unit> SelectFilterCommand { get; }

        [Reactive] public bool BigCarAdverts { get; private set; }
        [Reactive] public bool IsEmpty { get; private set; }
        public SearchSortComponent SearchSortComponent { get; }
        [Reactive] public bool NeedScrollToTop { get; private set; }
        [Reactive] public bool HasNewAds { get; private set; }
        [Reactive] public string CountNewAdsText { get; private set; }
        [Reactive] public string SearchCountNewAdsDeclension { get; private set; }
        [Reactive] public bool IsAtTop { get; set; }
        [Reactive] public int? CountSelectedFilters { get; private set; }
        [Reactive] public bool IsSavedFilterSelected { get; private set; }
        [Reactive] public string EmptyStateTitleText { get; private set; }
        [Reactive] public string EmptyStateMessageText { get; private set; }
        [Reactive] public bool ItemsLoading { get; private set; }
        [Reactive] public string FirstItemsLoadingMessage { get; private set; }
        [Reactive] public string FirstItemsLoadingProgress { get; private set; }
        [Reactive] public bool HasSelectedFilters { get; private set; }
        [Reactive] public string CountCarAdsTitle { get; private set; }
        public string ExpiredTime { get; set; }
        public TimeSpan? TrialTariffTimeSpan { get; private set; }
        [Reactive] public bool FastSearchStartVisible { get; private set; }
        [Reactive] public bool FastSearchFiltersVisible { get; private set; }
        [Reactive] public string BaseTariffTitle { get; private set; }
        [Reactive] public string BaseTariffButtonText { get; private set; }
        [Reactive] public bool IsBaseTariffRestrict { get; private set; }

        [Reactive] public Color StatusBarBackgroundColor { get; private set; }
        [Reactive] public Color PageBackgroundColor { get; private set; }
        [Reactive] public SearchResultItemViewModel[] RecommendedItems { get; private set; }
        [Reactive] public bool HasRecommendations { get; private set; }

        /// <summary>
        /// Called when CarAdverts starts loading. Polling stops so pushed cars cannot be inserted
        /// into a list that is being rebuilt.
        /// </summary>
        public void BeforeLoadingItems()
        {
            SetNewCarsTaskEnable(false);
        }

        /// <summary>
        /// Polling resumes only if the list is online and the page is still on screen. Pending
        /// in-app communications are shown once loading ends.
        /// </summary>
        public void AfterLoadingItems(int start, int count)
        {
            this.ShowInAppCommunicationCommand?.InvokeCommand<InAppCommunicationModel[]>(null);
            SetNewCarsTaskEnable(SearchSortComponent.IsOnline && this.IsAppeared);
            ItemsLoading = false;
        }

        /// <summary>
        /// Handles deep links. The my-searches flag is reset on every call and set again only when
        /// the path asks for it. A car path that carries an id opens that car right away.
        /// </summary>
        public override void Prepare(UriNavigationParameter param)
        {
            _needOpenMySearches = false;

            var uriPath = param.UriPath;

            if (string.IsNullOrEmpty(uriPath))
            {
                return;
            }

            this._needOpenMySearches = param.UriPath.Contains("search/my-searches");

            var isCarDetailsUri = uriPath.Contains("delay-car") || uriPath.Contains("search/car");
            var idFromUriPath = param.IdFromUriPath;

            if (isCarDetailsUri && idFromUriPath != null)
            {
                OpenCar(idFromUriPath.Value).FireAndForget();
            }
        }

        public override void ViewDisappearing()
        {
            SetNewCarsTaskEnable(false);
            base.ViewDisappearing();
        }

        /// <summary>
        /// When loading is still running, in-app communications are not shown here, because
        /// AfterLoadingItems shows them once the load finishes.
        /// </summary>
        public void OnCurrentTabSelected(bool sameTab)
        {
            this.OpenMySearchesIfNeed();

            if (!ItemsLoading)
            {
                this.ShowInAppCommunicationCommand?.InvokeCommand<InAppCommunicationModel[]>(null);
            }
        }

        public void OnCurrentTabUnselected() {}

        bool ITabSelectionViewModelAware.OnInterceptTabSelection()
        {
            return _showTooltips;
        }

        /// <summary>
        /// Polling follows the online flag on appearance. The tariff-restriction check and the
        /// one-time welcome toast are skipped in demo mode.
        /// </summary>
        public override void ViewAppearing()
        {
            SetNewCarsTaskEnable(SearchSortComponent.IsOnline);
            base.ViewAppearing();

            if (IsDemo)
            {
                return;
            }

            FakeDoorInfo().FireAndForget();
            ShowWelcomeToastAsync().FireAndForget();
        }

        /// <summary>
        /// The flag is cleared before anything is awaited, so a later LoadItems call does not start
        /// a second initialisation. Any failure is logged and swallowed, and the page keeps
        /// whatever state it reached.
        /// </summary>
        public async Task InitializeDataAsync()
        {
            _needInitialize = false;

            try
            {
                await PrepareAndRefreshAsync();

                if (IsDemo)
                {
                    return;
                }

                // Profile fields decide the extra options on the filter page and set the time-zone
                // offset. A missing profile leaves both options off.
                _userProfile = await _accountManager.GetMyProfileAsync();
                _isTelegramEnable = _userProfile?.TelegramEnabled ?? false;
                _hasEmail = !string.IsNullOrWhiteSpace(_userProfile?.Email);

                if (_userProfile != null)
                {
                    _timeService.SetUserTimezoneDiff(_userProfile.TimeZoneDiff);
                }

                await LoadFiltersAsync();

                CheckDemo();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// A restricted (base-tariff) page uses a black background with light status-bar content.
        /// Otherwise the default background is used, with light content only in the dark theme.
        /// </summary>
        public void SetStatusBarColor()
        {
            StatusBarBackgroundColor = IsBaseTariffRestrict ? CoreColors.ConstantBlack : CoreColors.BgBaseDefault;
            PageBackgroundColor = IsBaseTariffRestrict ? CoreColors.ConstantBlack : CoreColors.BgBaseDefault;

            var style = IsBaseTariffRestrict || HProvider.Shared.RequestedTheme == HOSAppTheme.Dark ? StatusBarStyle.Light : StatusBarStyle.Dark;

            _displayHelper.SetStatusBarStyle(style);
        }

        /// <summary>
        /// Starts a countdown only for the new trial tariff. The end date comes from the profile,
        /// or else now plus the cached day count; a missing count gives 0 days, which is now.
        /// </summary>
        private void CheckDemo()
        {
            if (_userProfile?.UserTarif?.Id == (int?)TariffTypeEnum.TrialNew)
            {
                var dayOrDefault = _settingsService.UserInfo?.DayCount ?? 0;
                var validTo = _userProfile?.UserTarif?.EndDate ?? DateTime.Now.AddDays(dayOrDefault);

                this._intervalDisposable?.Dispose();
                var trialPeriodStateService = BaseCompositionRoot.Container.Resolve<TrialPeriodStateService>();
                this._intervalDisposable = trialPeriodStateService?
                    .Start(validTo, _settingsService.UserInfo)
                    .Subscribe(_ =>
                    {
                        // Each tick stores the remaining time and formats its minutes and seconds.
                        // With 4 min 30 s left, ExpiredTime becomes "04:30".
                        TrialTariffTimeSpan = validTo - DateTime.Now;
                        ExpiredTime = $"{TrialTariffTimeSpan:mm\\:ss}";
                    });
            }
        }

        /// <summary>
        /// Public progress entry point that hands off to the main thread without waiting.
        /// </summary>
        public void OnProgress(int? progress, string message)
        {
            OnProgressAsync(progress, message).FireAndForget();
        }

        /// <summary>
        /// The back button first closes an app notification if one is showing; only otherwise does
        /// the base handling run.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return this.HidingAppNotification() || base.OnBackButtonPressed();
        }

        private Task OnProgressAsync(int? progress, string message)
        {
            return HProvider.Shared.InvokeOnMainThreadAsync(() =>
            {
                FirstItemsLoadingMessage = message;
                // A null progress clears the percentage text. A progress of 42 becomes "42%".
                FirstItemsLoadingProgress = progress == null ? null : $"{progress:N0}%";
            });
        }

        #region Private Methods

        /// <summary>
        /// The cursor is the id of the last loaded item, not a count of items. An empty list, or a
        /// last item of another type, gives 0.
        /// </summary>
        private int GetSkipValue(ICollection<ISearchResultItemViewModel> items)
        {
            return (items.LastOrDefault() as SearchResultItemViewModel)?.Id ?? 0;
        }

        /// <summary>
        /// The first item is the newest. An empty list gives 0.
        /// </summary>
        private int GetNewestAddedToTheListItemId()
        {
            return (CarAdverts.Items.FirstOrDefault() as SearchResultItemViewModel)?.Id ?? 0;
        }

        /// <summary>
        /// Loads one page for CarAdverts, where a start of 0 means the first page. The result is
        /// built lazily, so the iterator bodies below run only when the caller enumerates them.
        /// </summary>
        private async Task<IEnumerable<ISearchResultItemViewModel>> LoadItems(int start, int count)
        {
            var token = _searchCancellationTokenSource.Token;
            // The linked token cancels when the settings flow replaces the search source or when
            // the page's own token fires.
            var cancellationToken = CancellationTokenSource.CreateLinkedTokenSource(token, this.CancellationToken).Token;
            // Only a first-page load shows the loading state, and it also resets the new-ads
            // badge.
            this.ItemsLoading = start == 0;

            if (ItemsLoading)
            {
                HasNewAds = false;
                _newAdsCount = 0;
            }

            // The first load waits for initialisation: profile, filters and table settings.
            if (_needInitialize)
            {
                await InitializeDataAsync();
            }

            // Fetches filters only while their count is still unknown. Refresh paths that need new
            // filters call LoadFiltersAsync(true) first.
            if (!IsDemo)
            {
                await LoadFiltersAsync();
            }

            var useFilterEntryPoint = ConstUtils.UseFilterEntryPoint(_settingsService);
            // The fast-search entry shows only when the entry point is enabled and only the
            // current filter applies. The start button shows when that filter is empty, and the
            // filter chips show when it has values.
            FastSearchStartVisible = useFilterEntryPoint && _isCurrentOnlyFilterSelected && _isCurrentFilterEmpty;
            FastSearchFiltersVisible = useFilterEntryPoint && _isCurrentOnlyFilterSelected && !_isCurrentFilterEmpty;

            int? skipIndex = start == 0 ? null : start;

            if (skipIndex == null)
            {
                // A first page rebuilds the list, so the id lookup starts over.
                _itemsDict.Clear();
            }

            CarModelDto[] items;
            CarModelDto[] blockedCars = null;
            // Paywalled cars are requested only for free-tariff users in online mode, only on the
            // first page, and only when purchases are enabled. Their count becomes the insertion
            // offset for new cars.
            if (_isFreeTariff && SearchSortComponent.IsOnline && skipIndex == null && _settingsService.UserInfo.IsPurchaseEnable())
            {
                blockedCars = await _searchManager.GetBlockedCarsAsync(cancellationToken);
                this._blockedCarsCount = blockedCars?.Length ?? 0;
            }

            bool allItemsIsNullOrEmpty = true;
            int count2 = 0;
            bool isTimeoutError = false;

            // Response callback that writes the empty-state texts. A non-200 code sets the failure
            // texts and marks the error, so the later success call does not overwrite them. A
            // success with nothing found picks the no-results texts, with a message that depends
            // on online or offline mode.
            void OnSearchResponse(int code, string message)
            {
                if (code != 200)
                {
                    EmptyStateTitleText = "Что-то пошло не так...";
                    EmptyStateMessageText = "Попробуйте изменить период сортировки или параметры поиска";
                    isTimeoutError = true;
                    return;
                }

                if (allItemsIsNullOrEmpty && !isTimeoutError)
                {
                    EmptyStateTitleText = "Таких объявлений нет";
                    EmptyStateMessageText = SearchSortComponent.IsOnline
                        ? "Попробуйте изменить фильтры, например цену, регион или другие параметры"
                        : "Попробуйте изменить период сортировки или параметры поиска";
                }
            }

            try
            {
                // Only first-page loads report progress. The adapter is cleared and attached as
                // the listener, and the finally block always detaches it.
                if (ItemsLoading)
                {
                    _searchProgressAdapter.Reset();
                    await _signalrService.StartAsync();
                    _signalrService.ProgressListener = _searchProgressAdapter;
                }

                if (IsDemo)
                {
                    items = await _searchManager.GetDemoCarsAsync(ct: cancellationToken);
                }
                else
                {
                    // Sort type and period are sent only in offline mode; online mode passes null
                    // for both.
                    var response = await _searchManager.GetCarsAsync(
                        count,
                        skipIndex,
                        (!SearchSortComponent.IsOnline ? SearchSortComponent.SelectedSortType : null),
                        (!SearchSortComponent.IsOnline ? SearchSortComponent.SelectedPeriodType : null),
                        null,
                        CountSelectedFilters,
                        OnSearchResponse,
                        _analyticsKey,
                        cancellationToken);

                    if (start == 0)
                    {
                        // The total-count title is updated only on the first page.
                        SetCountOfCarAds(response?.ActualCount);
                    }

                    items = response?.AdvertCars;
                }

                count2 = items?.Length ?? 0;
                // Counts as empty only when there are no regular cars and no blocked cars. The
                // local 200 call then applies the matching empty-state texts.
                allItemsIsNullOrEmpty = count2 == 0 && blockedCars.IsNullOrEmpty();
                OnSearchResponse(200, null);
            }
            finally
            {
                _signalrService.ProgressListener = null;
                _searchProgressAdapter.Reset();
            }

            // A short page means the end of results. For example, 12 < 30 fetches recommendations,
            // and so does an empty page.
            if (count2 < PageSize)
            {
                await LoadRecommendations();
            }

            if (allItemsIsNullOrEmpty)
            {
                // Null tells CarAdverts there is nothing to show.
                return null;
            }

            if (IsDemo)
            {
                return DemoItems();
            }

            return BlockedItems();

            // Demo cars are wrapped one by one as they are enumerated, which also registers them
            // in the id lookup.
            IEnumerable<ISearchResultItemViewModel> DemoItems()
            {
                foreach (var item in items)
                {
                    yield return GetItemVm(item);
                }
            }

            // Blocked items have hide, favourite and phone-adverts actions turned off. Delayed
            // cars get the delayed alert when the account allows delays; every other blocked car
            // gets the paywall alert. Each item is registered by id as it is yielded.
            IEnumerable<SearchResultItemViewModel> GetBlockedItems(CarModelDto[] cars)
            {
                foreach (var car in cars)
                {
                    var blockedItem = new SearchResultItemViewModel(car, false, SearchResultItemPageType.Search, false, false, null)
                    {
                        ShowActionsCommand = _settingsService?.UserInfo?.DelayAvailable == true && car.IsDelayed
                            ? ShowBlockedDelayedAlertCommand
                            : ShowBlockedAlertCommand,
                        IsHideEnabled = false,
                        IsFavoriteEnabled = false,
                        IsAdvertsOfPhoneEnabled = false
                    };

                    _itemsDict[car.Id] = blockedItem;
                    yield return blockedItem;
                }
            }

            // Shows the search tooltips, and shows the second tooltip set when the first returns
            // false. Afterwards it swaps the placeholder item for the held-back blocked cars at
            // index 0, clears the tooltip flags and marks the onboarding complete on the server
            // without waiting.
            async Task ShowTooltips()
            {
                var popupResult = await this.NavigationManager.ShowTooltipsAsync(new TooltipNavigationParameter(TooltipUtils.SearchTooltips, true, false, false, "search"));
                if (!popupResult)
                {
                    await this.NavigationManager.ShowTooltipsAsync(new TooltipNavigationParameter(TooltipUtils.StoriesTooltips, false, true, true, "search"));
                }

                if (_fakeCarAdvertItem != null)
                {
                    CarAdverts.Items.Remove(_fakeCarAdvertItem);
                    _fakeCarAdvertItem = null;
                }

                if (_pendingBlockedCars.IsNotNullOrEmpty())
                {
                    var actualBlockedItems = GetBlockedItems(_pendingBlockedCars);
                    CarAdverts.Items.AddRange(actualBlockedItems, 0);

                    _pendingBlockedCars = null;
                }

                this._showingTooltips = false;

                _mobileManager.CompleteTooltipOnboarding(TooltipOnboardings.Search, CancellationToken.None).FireAndForget();

                this._showTooltips = false;
            }

            // Yields in order: blocked cars (held back instead while tooltips are pending), then
            // the tooltip placeholder (first page only, once), then the regular cars. The tooltip
            // sequence starts the moment the placeholder is enumerated.
            IEnumerable<ISearchResultItemViewModel> BlockedItems()
            {
                if (_showTooltips)
                {
                    this._pendingBlockedCars = blockedCars;
                }
                else if (blockedCars.NotNullAndAny())
                {
                    foreach (var item in GetBlockedItems(blockedCars))
                    {
                        yield return item;
                    }
                }

                if (_showTooltips && !skipIndex.HasValue && !_showingTooltips)
                {
                    _showingTooltips = true;
                    _fakeCarAdvertItem = TooltipUtils.FakeCarAdvertItem;

                    ShowTooltips().FireAndForget();

                    yield return _fakeCarAdvertItem;
                }

                if (items.NotNullAndAny())
                {
                    foreach (var item in items)
                    {
                        yield return GetItemVm(item);
                    }
                }
            }
        }

        /// <summary>
        /// Checks the network first, which shows a toast when it is down. The restriction flag and
        /// colours are set even when offline, but the tariff texts load only when online.
        /// </summary>
        private async Task FakeDoorInfo()
        {
            var isNetworkAvailable = await CheckConnection();
            IsBaseTariffRestrict = _settingsService.UserInfo.NeedBaseTariff();
            SetStatusBarColor();

            if (IsBaseTariffRestrict && isNetworkAvailable)
            {
                var (title, buttonText) = ConstUtils.GetBaseTariffTexts((await _accountManager.GetNewTariffsAsync())?.BaseTariff);
                BaseTariffTitle = title;
                BaseTariffButtonText = buttonText;
            }
        }

        /// <summary>
        /// Runs only when the recommender toggle is on. Each call builds a fresh actions command
        /// for the recommended items and keeps at most 10 of them, so HasRecommendations is false
        /// when none come back.
        /// </summary>
        private async Task LoadRecommendations()
        {
            if (!_hasRecommenderAB)
            {
                return;
            }

            _recommendedCars = await _recommenderManager.GetListAsync();

            var recommendation = this.CreateCommandFromTask<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult>(ShowRecommendationsActionsAsync, notifyIsBusyChanged: false);

            var useImv = SettingsService.UserInfo?.UseImv;
            RecommendedItems = _recommendedCars?.Take(10)?.Select(item => new SearchResultItemViewModel(item, false, SearchResultItemPageType.Recommendation, true, false, useImv) { ShowActionsCommand = recommendation })?.ToArray();
            HasRecommendations = RecommendedItems?.Length > 0;
        }

        /// <summary>
        /// One-shot action: the flag is cleared first. After a 300 ms delay on a pool thread, the
        /// saved-searches selection opens.
        /// </summary>
        private void OpenMySearchesIfNeed()
        {
            if (_needOpenMySearches)
            {
                _needOpenMySearches = false;

                Task.Run(async () =>
                {
                    await Task.Delay(300);
                    await SelectFilterCommand.Execute();
                }).FireAndForget();
            }
        }

        /// <summary>
        /// Runs once per login. The flag is set before anything is awaited, so a second appearance
        /// does not repeat it. The toast and the login or registration event are skipped when the
        /// VPN check is true, but registration tracking runs either way.
        /// </summary>
        private async Task ShowWelcomeToastAsync()
        {
            if (_settingsService.IsLoginBefore)
            {
                return;
            }

            _settingsService.IsLoginBefore = true;
            FlagsDto flags = await _mobileManager.GetFlags();
            if (!ConstUtils.IsVpnOn(_settingsService.UserInfo))
            {
                var message = flags.Action == "register" ? "Вы успешно зарегистрированы" : "Вы вошли в аккаунт";
                var eventBase = flags.Action == "register"
                    ? (IClickstreamEvent)new Dorvira.Clickstream.Generated.Events.LorvitraAuthorizationRegistrationFinishV0()
                    : new Dorvira.Clickstream.Generated.Events.LorvitraAuthorizationLoginFinishV0();

                ClickstreamProvider.Instance.Send(eventBase);
                _dialogsService.Toast(message, containerType: ToastContainerType.InTab);
            }

            if (flags.Action == "register")
            {
                _adjustService.TrackRegistrationCompleted();
            }
        }

        private async Task OpenCar(long id)
        {
            // Convert.ToInt32 throws OverflowException for ids outside the int range.
            var carId = Convert.ToInt32(id);

            SearchResultItemViewModel carVm = null;

            // An item already loaded is reused; otherwise the car is fetched, and nothing opens if
            // the fetch returns null.
            if (_itemsDict.ContainsKey(carId))
            {
                carVm = _itemsDict[carId];
            }
            else
            {
                var car = await _searchManager.GetCarAsync(carId);

                if (car != null)
                {
                    carVm = GetItemVm(car);
                }
            }

            if (carVm == null)
            {
                return;
            }

            // Delayed cars always use the car details page, and other cars use it when the setting
            // asks for it. Otherwise the advert opens directly.
            if (ConstUtils.UseCarPage(_settingsService) || carVm.IsDelayed)
            {
                var parameter = new AdvertCarDetailsPageNavigationParameter(carVm, "search");

                await NavigationManager.ShowCarDetailsPageAsync(parameter);
            }
            else
            {
                await ConstUtils.OpenAdvertAsync(carVm.Id, _commonManager, _settingsService, NavigationManager, _dialogsService, logger, TabMenuItemEnum.Search.ToString());
            }
        }

        /// <summary>
        /// Wraps a car for the main list and registers it by id. A repeated id replaces the earlier
        /// entry.
        /// </summary>
        private SearchResultItemViewModel GetItemVm(CarModelDto item, bool isNewCar = false)
        {
            var carItem = new SearchResultItemViewModel(item, isNewCar, SearchResultItemPageType.Search, default)
            {
                ShowActionsCommand = ShowActionsCommand
            };

            _itemsDict[item.Id] = carItem;
            return carItem;
        }

        /// <summary>
        /// Returns true when the list can stay as it is: in demo mode, or when the fetched table
        /// settings equal the stored ones and the IMV flag has not changed. GotoSearchSettingsAsync
        /// refreshes the list only on false.
        /// </summary>
        private async Task<bool> PrepareAndRefreshAsync()
        {
            if (IsDemo)
            {
                return true;
            }

            var (res, _) = await ConstUtils.GetDefaultTableUserSettingsAsync(SettingsService);
            this.SearchSortComponent.SetTableUserSettings(res);

            _showTooltips = SettingsService.UserInfo.HasOnboarding(TooltipOnboardings.Search);

            this.SettingsService.BigCarAdverts = res.ViewSearchFeed is SearchViewFeed.Big;

            // Tooltips force big cards, whatever feed size the user chose.
            this.BigCarAdverts = this._showTooltips || this.SettingsService.BigCarAdverts;

            this.CarAdverts.ViewSearchFeed = res.ViewSearchFeed ?? SearchViewFeed.Small;

            var equals = res.Equals(this._tableSettings);

            this._tableSettings = res;
            _isDiffPercents = _tableSettings.DiffPercent;

            var isImv = _settingsService?.UserInfo?.UseImv;
            // The first call after start compares against the static default false. A user with
            // IMV on therefore gets false once, and the new value is stored.
            if (isImv.Equals(_isImv))
            {
                return equals;
            }

            _isImv = isImv;

            return false;
        }

        /// <summary>
        /// Fetches filters only when the count is unknown or a reload is asked for. A null result
        /// leaves CountSelectedFilters null, so the next call fetches again.
        /// </summary>
        private async Task LoadFiltersAsync(bool reload = false)
        {
            if (this.CountSelectedFilters == null || reload)
            {
                var filters = await _filtersManager.GetFiltersAsync();
                _hasFilters = filters.NotNullAndAny();
                if (filters == null)
                {
                    this.HasSelectedFilters = false;
                }
                else
                {
                    var validStates = ConstUtils.GetFiltersForUser(filters).Where(x => x.IsEnabled).ToArray();

                    // Counts enabled filters that the current tariff does not disable. For
                    // example, two such filters give 2: _isOneFilterSelected becomes false, so
                    // ShowFilterAsync offers saved searches instead of the editor.
                    this.CountSelectedFilters = validStates.Where(a => !a.IsDisabledForCurrentTariff).Count();
                    this._isOneFilterSelected = this.CountSelectedFilters < 2;

                    this.IsSavedFilterSelected = this.CountSelectedFilters != 0;
                    // The next three flags apply only when no saved search is active. They check
                    // whether the current filter has selected properties, and whether the first
                    // filter is the current one.
                    this.HasSelectedFilters = this.CountSelectedFilters <= 0 && filters.FirstOrDefault(item => item.IsCurrent) is { } filter && filter.CheckIsHasSelectedProperties();
                    this._isCurrentFilterEmpty = this.CountSelectedFilters == 0 && filters.FirstOrDefault(item => item.IsCurrent) is { } filterEmpty && !filterEmpty.CheckIsHasSelectedProperties();
                    this._isCurrentOnlyFilterSelected = this.CountSelectedFilters == 0 && filters.FirstOrDefault() is { IsCurrent: true };

                    await _newSearchFilterPageViewModel.InitializeAsync();
                }
            }
        }

        private async Task GotoSearchSettingsAsync()
        {
            // Cancels any page load in progress before leaving. Later loads use the new source.
            _searchCancellationTokenSource.Cancel();
            _searchCancellationTokenSource = new CancellationTokenSource();

            ClickstreamProvider.Instance.Send(new Dorvira.Clickstream.Generated.Events.LorvitraSearchSettingsV0());
            var result = await NavigationManager.ShowSearchSettingsPageAsync();
            // Only a true result from the settings page reloads anything. When
            // PrepareAndRefreshAsync finds no change, the loading state is cleared without a
            // refresh.
            if (result?.Model ?? false)
            {
                ItemsLoading = true;

                if (!await PrepareAndRefreshAsync())
                {
                    CarAdverts.InvokeRefresh();
                }
                else
                {
                    ItemsLoading = false;
                }
            }
        }

        /// <summary>
        /// Sends a click event that records whether the list was empty, then opens the car. The
        /// result is always null, so the recommendation strip is not changed.
        /// </summary>
        private async Task<SearchResultCarActionsPageNavigationResult> ShowRecommendationsActionsAsync(SearchResultItemViewModel selectedCar)
        {
            if (selectedCar == null)
            {
                logger.InformationEx("selectedCar is null", true);
                return null;
            }

            ClickstreamProvider.Instance.Send(new Dorvira.Clickstream.Generated.Events.LorvitraRecItemClickV1(advertId: selectedCar.Id, fromPage: GetRecommendationsClickStreamFromPage()));

            await ConstUtils.OpenCarAsync(NavigationManager, selectedCar, "search", true, true);

            return null;
        }

        /// <summary>
        /// In demo mode only the demo-access event is sent. Otherwise the car opens, and the action
        /// picked there updates the list.
        /// </summary>
        private async Task<SearchResultCarActionsPageNavigationResult> ShowActionsAsync(SearchResultItemViewModel selectedCar)
        {
            SearchResultCarActionsPageNavigationResult result = null;

            if (IsDemo)
            {
                await SendDemoAccessEvent();
                return result;
            }

            if (selectedCar == null)
            {
                logger.InformationEx("selectedCar is null", true);
                return result;
            }

            ClickstreamProvider.Instance.Send(new Dorvira.Clickstream.Generated.Events.LorvitraAdClickV1(selectedCar.Id, "search"));

            result = await ConstUtils.OpenCarAsync(NavigationManager, selectedCar, "search", true, true);

            if (result == null)
            {
                logger.InformationEx($"result is null, Car: {selectedCar.Id} {selectedCar.Name}");
                return result;
            }

            switch (result.SelectedAction)
            {
                case SearchCarResultAction.OpenAdvert:
                    // Opening the advert marks the item as viewed.
                    selectedCar.IsViewed = true;
                    break;

                case SearchCarResultAction.Hide:
                    // With IMV on, the item is removed without a server hide call. Otherwise it is
                    // removed only if TryHideItemAsync succeeds.
                    bool value = _settingsService?.UserInfo?.UseImv ?? false;
                    bool b = value;
                    if (!value)
                    {
                        b = await selectedCar.TryHideItemAsync();
                    }

                    if (b)
                    {
                        CarAdverts.RemoveItem(selectedCar);
                    }

                    break;
            }

            return result;
        }

        /// <summary>
        /// The dialog text and button depend on whether a free trial can still be applied.
        /// Confirming opens the free business-tariff page or the tariffs page. Returns null, so the
        /// list is left unchanged.
        /// </summary>
        private async Task<SearchResultCarActionsPageNavigationResult> ShowBlockedAlertAsync(SearchResultItemViewModel selectedCar)
        {
            var tariffs = await _accountManager.GetNewTariffsAsync();

            var canApplyTrialTariff = tariffs?.CanApplyDemoPeriod.GetValueOrDefault();

            var confirmButton = canApplyTrialTariff == true ? "Получить бесплатно" : "Выбрать тариф";
            var description = canApplyTrialTariff == true
                ? $"Это объявление будет доступно через 3\u00A0часа. У вас есть возможность бесплатно активировать тариф «Бизнес» для\u00A0получения доступа к\u00A0объявлениям без\u00A0задержек"
                : $"Это объявление будет доступно через 3\u00A0часа. Подключите платный тариф, чтобы получать доступ к\u00A0объявлениям без\u00A0задержек";

            await _dialogsService.NewConfirmAsync("paywall_standart", "Только на платном тарифе", description, confirmButton, () =>
            {
                return canApplyTrialTariff == true
                    ? NavigationManager.NavigateAsync<FreeBusinessTariffPageViewModel>(NavigationType.Push)
                    : NavigationManager.ShowTariffsPageAsync();
            }, image: "ic_fire");
            return null;
        }

        private async Task<SearchResultCarActionsPageNavigationResult> ShowBlockedDelayedAlert(SearchResultItemViewModel selectedCar)
        {
            // Free-tariff users get a backdrop built from the current tariffs. Other users get a
            // confirm dialog that leads to the postponed-publication page.
            if (_isFreeTariff)
            {
                var param = new PostponedPublicationNavigationParameter(await _accountManager.GetNewTariffsAsync());
                await NavigationManager.ShowPostponedBackdropPageAsync(param);
            }
            else
            {
                await _dialogsService.NewConfirmAsync("new_dorvira_premod", "Услуга «Авито до\u00A0публикации»", "Хотите позвонить продавцу перед тем, как\u00A0его объявление появится в общем доступе? Подключите услугу «Авито\u00A0до\u00A0публикации»", "Подключить", () => NavigationManager.ShowPostponedPublicationPageAsync(), null, null, "ic_fire_blue", -1, null, HTextAlignment.Center, HTextAlignment.Center, null, null, OverlayLayer.Page, null, null, null, false, 18d, 16d);
            }

            return null;
        }

        /// <summary>
        /// Demo users go straight to the filter page. Other users need the search right. With one
        /// active search at most, the editor opens, and a saved filter reloads the filters and the
        /// list. With more, a dialog offers the saved-searches list.
        /// </summary>
        private async Task ShowFilterAsync()
        {
            ClickstreamProvider.Instance.Send(new Dorvira.Clickstream.Generated.Events.LorvitraSearchFiltersV0());

            if (IsDemo)
            {
                await NavigationManager.ShowSearchFilterPageAsync(_isDiffPercents, _isTelegramEnable, _hasEmail);
                return;
            }

            if (_rightsService.CheckRights("search", true))
            {
                await LoadFiltersAsync();

                if (_isOneFilterSelected)
                {
                    var result = await NavigationManager.ShowSearchFilterPageAsync(_isDiffPercents, _isTelegramEnable, _hasEmail);

                    if (result?.IsSavedFilter == true)
                    {
                        await LoadFiltersAsync(true);
                        CarAdverts.InvokeRefresh();
                    }
                }
                else
                {
                    var confirm = await _dialogsService.NewConfirmAsync("more_then_one_search", "Применено более 1 поиска", "Отредактировать сохраненные поиски и создать новый поиск можно во вкладке Мои поиски", "Мои поиски");
                    if (confirm)
                    {
                        await SelectFilterCommand.Execute();
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the list when the selection page reports a change, or when its active-search
        /// count differs from the current one.
        /// </summary>
        private async Task SelectFilter()
        {
            ClickstreamProvider.Instance.Send(new Dorvira.Clickstream.Generated.Events.LorvitraSearchMySearchesV0());

            if (IsDemo)
            {
                await SendDemoAccessEvent();
                return;
            }

            var result = await NavigationManager.ShowSearchSelectFilterPageAsync();

            if (result != null && (result.WasChanged || this.CountSelectedFilters != result.CountSelectedFilters))
            {
                await LoadFiltersAsync(true);
                CarAdverts.InvokeRefresh();
            }
        }

        /// <summary>
        /// Ignored during the tooltip sequence. For example, with 2 blocked cars and 3 new ones,
        /// the new items go in at index 2 and the badge shows 3. At the top, the count resets to 0
        /// but the cars are still inserted.
        /// </summary>
        private void NewCarsAvailable(NewCarsDto newCars)
        {
            if (this._showingTooltips)
            {
                return;
            }

            if (newCars.AdvertCars.NotNullAndAny())
            {
                // Outside demo mode the pushed list is reversed before it is wrapped and inserted
                // as one block.
                var items = IsDemo
                    ? newCars.AdvertCars.Select((a) => GetItemVm(a, true)).ToArray()
                    : newCars.AdvertCars.Reverse().Select((a) => GetItemVm(a, true)).ToArray();

                this._newAdsCount += items.Length;

                CarAdverts.Items.AddRange(items, this._blockedCarsCount);
            }

            if (this.IsAtTop)
            {
                _newAdsCount = 0;
            }

            this.CountNewAdsText = this._newAdsCount.ToString("N0", CultureInfo.CurrentCulture.NumberFormat);
            this.HasNewAds = this._newAdsCount > 0;
            this.SearchCountNewAdsDeclension = this._newAdsCount.ToDeclension(DeclensionsEnum.SearchCountNewAds);

            // Feed updates apply only to cars still in the id lookup; other ids are skipped.
            if (newCars.AutotekaFeedUpdates.NotNullAndAny())
            {
                foreach (var feedUpdate in newCars.AutotekaFeedUpdates)
                {
                    if (_itemsDict.TryGetValue(feedUpdate.Id, out var item))
                    {
                        item.UpdateAutoteka(feedUpdate.AutotekaCheckState);
                    }
                }

                logger.InformationEx();
            }
        }

        /// <summary>
        /// Single switch for the new-cars polling task, logged on every call.
        /// </summary>
        private void SetNewCarsTaskEnable(bool isEnable)
        {
            if (isEnable)
            {
                _checkNewCarsBackgroundTask.Start();
            }
            else
            {
                _checkNewCarsBackgroundTask.Stop();
            }

            logger.InformationEx($"checkNewCarsBackgroundTask Enable = {isEnable}");
        }

        /// <summary>
        /// Once an agreement page has been requested, later updates are ignored. The privacy policy
        /// takes priority and returns early, so that path skips the flag updates at the end; the
        /// user-agreement path still updates them. Either page closes this one.
        /// </summary>
        private void HandleUserInfoUpdate(UserInfoModelDto userInfo)
        {
            if (userInfo == null || _userAgrementOpeningRequested)
            {
                return;
            }

            var agreementInfo = userInfo.AgreementInfo;

            if (agreementInfo == null)
            {
                return;
            }

            var confidentialUrl = agreementInfo.ConfidentialUrl;
            if (agreementInfo.ShowConfidential.GetValueOrDefault() && confidentialUrl.IsUrl())
            {
                _userAgrementOpeningRequested = true;

                NavigationManager.ShowUserAgreementPageAsync("Политика конфиденциальности", confidentialUrl, AgreementType.Confidential).FireAndForget();
                CloseAsync().FireAndForget();
                return;
            }

            var userAgreementUrl = agreementInfo.UserAgreementUrl;
            if (agreementInfo.ShowUserAgreement.GetValueOrDefault() && userAgreementUrl.IsUrl())
            {
                _userAgrementOpeningRequested = true;

                NavigationManager.ShowUserAgreementPageAsync("Пользовательское соглашение", userAgreementUrl, AgreementType.UserAgreement).FireAndForget();
                CloseAsync().FireAndForget();
            }

            _showTooltips = userInfo.HasOnboarding(TooltipOnboardings.Search);
            _hasRecommenderAB = userInfo.FeatureToggle("recommender_ab");
        }

        private void SetOnline(bool isEnable)
        {
            SetNewCarsTaskEnable(isEnable);
        }

        /// <summary>
        /// Removes every blocked item. The insertion offset goes back to 0 only when something was
        /// removed.
        /// </summary>
        private void RemoveBlockedCars()
        {
            var blockedItems = CarAdverts.Items.OfType<SearchResultItemViewModel>().Where(x => x.IsBlocked).ToList();

            if (blockedItems.Any())
            {
                CarAdverts.Items.RemoveItems(blockedItems);
                _blockedCarsCount = 0;
            }
        }

        private void ShowNewLots()
        {
            HasNewAds = false;
            // Toggling, rather than setting true, changes the value on every tap, so the view is
            // notified each time.
            NeedScrollToTop = !NeedScrollToTop;
            _newAdsCount = 0;
        }

        /// <summary>
        /// This and the next handler send different events and then open the same recommendations
        /// page.
        /// </summary>
        private Task ShowMoreRecommendations()
        {
            ClickstreamProvider.Instance.Send(new Dorvira.Clickstream.Generated.Events.LorvitraRecShowV0(fromPage: GetRecommendationsClickStreamFromPage()));

            return ShowRecommendations();
        }

        private Task ShowAllRecommendations()
        {
            ClickstreamProvider.Instance.Send(new Dorvira.Clickstream.Generated.Events.LorvitraRecAllV0(fromPage: GetRecommendationsClickStreamFromPage()));

            return ShowRecommendations();
        }

        /// <summary>
        /// Passes the full recommendation list, and the IMV flag of the first shown item (null when
        /// there are none).
        /// </summary>
        private Task ShowRecommendations()
        {
            return NavigationManager.ShowRecommendationsPageAsync(_recommendedCars, RecommendedItems?.FirstOrDefault()?.UseImv);
        }

        private string GetRecommendationsClickStreamFromPage()
        {
            // The event source is "empty_search" when the empty state is showing, and "search_end"
            // otherwise.
            return IsEmpty ? "empty_search" : "search_end";
        }

        /// <summary>
        /// Stops polling and removes the loading handlers before the base disposal.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            SetNewCarsTaskEnable(false);
            this.CarAdverts.StartLoadingEvent -= this.BeforeLoadingItems;
            this.CarAdverts.EndLoadingEvent -= this.AfterLoadingItems;

            base.Dispose(isDisposing);
        }

        /// <summary>
        /// No wheel is shown when the base tariff is needed. The trial wheel is preferred for
        /// free-tariff users; otherwise the other wheel type is tried.
        /// </summary>
        private async Task TryShowWheelFortune()
        {
            if (this._wheels.IsNullOrEmpty() ||
                _settingsService.UserInfo.NeedBaseTariff())
            {
                return;
            }

            WheelOfFortuneModel model = null;
            if (_wheels.Contains(WheelFortuneType.Trial) && _isFreeTariff)
            {
                model = await GetWheelFortuneModel(WheelFortuneType.Trial);
            }
            else if (_wheels.Contains(WheelFortuneType.Adp))
            {
                model = await GetWheelFortuneModel(WheelFortuneType.Adp);
            }

            if (model != null)
            {
                await NavigationManager.Overlay.Show<WheelFortuneViewModel, WheelOfFortuneModel>(model, OverlayLayer.Global);
            }
        }

        private async Task<WheelOfFortuneModel> GetWheelFortuneModel(WheelFortuneType currentWheel)
        {
            // A null response leaves the wheel in the list, so it is tried again on a later
            // appearance. A successful one removes it.
            var wheelResponse = await _mobileManager.InitWheelOfFortune(currentWheel);
            if (wheelResponse == null)
            {
                return null;
            }

            _wheels?.Remove(currentWheel);

            return new WheelOfFortuneModel { WheelOfFortuneResponse = wheelResponse, WheelFortuneType = currentWheel };
        }

        private void SetCountOfCarAds(int? countAds)
        {
            CountCarAdsTitle = GetCountOfCarAdsString(countAds);
        }

        /// <summary>
        /// Title for a total count. Examples: 0 gives the nothing-found text, 1234 gives the number
        /// with a declined noun, 250000 gives 250 with the thousands suffix, and 3500000 gives 3
        /// with the millions suffix, since integer division truncates. Null and negative counts
        /// give an empty string.
        /// </summary>
        private static string GetCountOfCarAdsString(int? countAds)
        {
            return countAds switch
            {
                0 => "Ничего не нашлось",
                >= 1 and <= 99999 => $"{countAds.Value} {countAds.Value.ToDeclension(DeclensionsEnum.Adverts)}",
                > 99999 and <= 999999 => $"{countAds.Value / 1000} тыс. объявлений",
                > 999999 => $"{countAds.Value / 1000000} млн объявлений",
                _ => string.Empty
            };
        }

        /// <summary>
        /// Открывает генерацию/модель для фильтра при быстром поиске
        /// </summary>
        private async Task OpenMarkModelGenerationForFastSearchStartAsync()
        {
            // Starts the fast-search wizard at the brand step. The filter model is initialised
            // first so the brand list is loaded.
            ClickstreamProvider.Instance.Send(new Dorvira.Clickstream.Generated.Events.LorvitraFiltersFirstV0("search"));
            await _newSearchFilterPageViewModel.InitializeAsync();

            var filterActionsViewModel = _newSearchFilterPageViewModel.Brand.FilterActionsViewModel;
            _newSearchFilterPageViewModel.Brand.FilterActionsViewModel = filterActionsViewModel;

            // Only when the brand section has a show action: show applies the filter and returns
            // to the main page, and a new continue button opens the model step. It stays disabled
            // until at least one brand is selected.
            if (filterActionsViewModel is { ShowActionViewModel: not null })
            {
                filterActionsViewModel.ShowActionViewModel.ShowCommand = _fastFilterApplyWithResetNavigationCommand;

                var continueVm = new FilterContinueActionViewModel();
                filterActionsViewModel.ContinueActionViewModel = continueVm;

                var canContinueObservable = continueVm.WhenAnyValue(a => a.CanContinue);

                continueVm.ContinueCommand = this.CreateCommandFromTask(OpenModelForFastFilterStartAsync, canContinueObservable);

                filterActionsViewModel.ShowActionViewModel?.OnFilterChangedCallbackCommand?.Subscribe(_ => UpdateCanContinue(filterActionsViewModel));
            }

            // Opens the brand selector after the wiring is in place.
            _newSearchFilterPageViewModel.Brand.TapCommand.InvokeCommand();

            return;

            void UpdateCanContinue(FilterActionsViewModel vm)
            {
                if (vm.ContinueActionViewModel is { } continueActionViewModel)
                {
                    continueActionViewModel.CanContinue = _newSearchFilterPageViewModel.Brand.SelectedItems.VerifyToArray().Any();
                }
            }
        }

        /// <summary>
        /// Открывает генерацию/модель для фильтра при быстром поиске
        /// </summary>
        private async Task OpenModelForFastFilterStartAsync()
        {
            // Builds the filter model from the current selections, then updates the filter
            // dictionary and runs UpdateRecommendationsCommand before the model step opens.
            var currentModel = _newSearchFilterPageViewModel.BuildAndReturnFilterModel();

            logger.InformationEx("LORVITRA-9779");

            await _newSearchFilterPageViewModel.UpdateFilterDictionaryAsync(currentModel);
            await _newSearchFilterPageViewModel.UpdateRecommendationsCommand.Execute();

            var filterActionsViewModel = this._newSearchFilterPageViewModel.Brand.FilterActionsViewModel;
            // The model step reuses the brand step's actions view model, with a new continue
            // button that requires at least one model.
            this._newSearchFilterPageViewModel.Models.FilterActionsViewModel = filterActionsViewModel;

            if (filterActionsViewModel is { ShowActionViewModel: not null })
            {
                filterActionsViewModel.ShowActionViewModel.ShowCommand = _fastFilterApplyWithResetNavigationCommand;

                var continueVm = new FilterContinueActionViewModel();
                filterActionsViewModel.ContinueActionViewModel = continueVm;

                var canContinueObservable = continueVm.WhenAnyValue(a => a.CanContinue);

                continueVm.ContinueCommand = this.CreateCommandFromAction(OpenGenerationForFastFilterStart, canContinueObservable);

                filterActionsViewModel.ShowActionViewModel?.OnFilterChangedCallbackCommand?.Subscribe(_ => UpdateCanContinue(filterActionsViewModel));

                // Invoking the change callback once fills in the count and the continue state
                // before the user makes any selection.
                filterActionsViewModel.ShowActionViewModel?.OnFilterChangedCallbackCommand?.InvokeCommand();
            }

            this._newSearchFilterPageViewModel.Models.TapCommand.InvokeCommand();

            return;

            void UpdateCanContinue(FilterActionsViewModel vm)
            {
                if (vm.ContinueActionViewModel is { } continueActionViewModel)
                {
                    continueActionViewModel.CanContinue = _newSearchFilterPageViewModel.Models.SelectedModels.VerifyToArray().Any();
                }
            }
        }

        /// <summary>
        /// Generation step. It keeps the brand step's actions and the existing continue button. The
        /// generation selector opens only when a show action exists.
        /// </summary>
        private void OpenGenerationForFastFilterStart()
        {
            _newSearchFilterPageViewModel.BuildAndReturnFilterModel();

            var filterActionsViewModel = this._newSearchFilterPageViewModel.Brand.FilterActionsViewModel;
            this._newSearchFilterPageViewModel.Generations.FilterActionsViewModel = filterActionsViewModel;

            if (filterActionsViewModel is { ShowActionViewModel: not null })
            {
                filterActionsViewModel.ShowActionViewModel.ShowCommand = _fastFilterApplyWithResetNavigationCommand;

                filterActionsViewModel.ShowActionViewModel?.OnFilterChangedCallbackCommand?.Subscribe(_ => UpdateCanContinue(filterActionsViewModel));

                filterActionsViewModel.ShowActionViewModel?.OnFilterChangedCallbackCommand?.InvokeCommand();
                this._newSearchFilterPageViewModel.Generations.FilterActionsViewModel = filterActionsViewModel;
                this._newSearchFilterPageViewModel.Generations.TapCommand.InvokeCommand();
            }

            void UpdateCanContinue(FilterActionsViewModel vm)
            {
                if (vm.ContinueActionViewModel is { } continueActionViewModel)
                {
                    continueActionViewModel.CanContinue = _newSearchFilterPageViewModel.Models.SelectedModels.VerifyToArray().Any();
                }
            }
        }

        private Task ApplyFastFilterAsync()
        {
            return ApplyFastFilterAsync(false);
        }

        private Task ApplyFastFilterAndResetNavigationAsync()
        {
            return ApplyFastFilterAsync(true);
        }

        /// <summary>
        /// Does nothing unless the entry point is enabled and the current filter is empty or the
        /// only one selected. On success the loading state stays on until AfterLoadingItems. On
        /// failure it is cleared and the error is logged.
        /// </summary>
        private async Task ApplyFastFilterAsync(bool resetNavigation)
        {
            if (!ConstUtils.UseFilterEntryPoint(_settingsService))
            {
                return;
            }

            if (!_isCurrentFilterEmpty && !_isCurrentOnlyFilterSelected)
            {
                return;
            }

            try
            {
                ItemsLoading = true;
                await this._newSearchFilterPageViewModel.ApplyFilterCommand.Execute();

                // Wizard flows return to the main page and close this one. The plain apply
                // refreshes the list in place.
                if (resetNavigation)
                {
                    await NavigationManager.ShowMainPageAsync();
                    await CloseAsync();
                }
                else
                {
                    CarAdverts.InvokeRefresh();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "ApplyFastFilterAsync");
                ItemsLoading = false;
            }
        }

        /// <summary>
        /// Shows the counting state for the request. The finally block clears it even when the
        /// request throws. The count and its title come from the built filter model.
        /// </summary>
        private async Task UpdateCarsCountAsync(FilterShowActionViewModel vm)
        {
            if (vm is null)
            {
                return;
            }

            try
            {
                vm.IsCountingAds = true;

                var filterModel = _newSearchFilterPageViewModel.BuildAndReturnFilterModel();
                var details = await _filtersManager.GetFilterDetailsAsync(filterModel);

                vm.CountOfAds = details?.ActualCount;
                vm.CountOfAdsString = GetCountOfCarAdsString(details?.ActualCount);
            }
            finally
            {
                vm.IsCountingAds = false;
            }
        }

        /// <summary>
        /// After the filter model is initialised and the first count is in, every filter section
        /// gets its own actions wrapper around the same show action, so any section's button
        /// applies the same filter.
        /// </summary>
        private async Task PrepareFastFiltersViewModelCreationAsync()
        {
            await _newSearchFilterPageViewModel.InitializeAsync();
            await UpdateCarsCountAsync(_filterShowActionViewModel);

            _newSearchFilterPageViewModel.Region.FilterActionsViewModel = new FilterActionsViewModel
            {
                ShowActionViewModel = _filterShowActionViewModel
            };

            _newSearchFilterPageViewModel.Brand.FilterActionsViewModel = new FilterActionsViewModel
            {
                ShowActionViewModel = _filterShowActionViewModel
            };

            _newSearchFilterPageViewModel.Models.FilterActionsViewModel = new FilterActionsViewModel
            {
                ShowActionViewModel = _filterShowActionViewModel
            };

            _newSearchFilterPageViewModel.Generations.FilterActionsViewModel = new FilterActionsViewModel
            {
                ShowActionViewModel = _filterShowActionViewModel
            };

            _newSearchFilterPageViewModel.Price.FilterActionsViewModel = new FilterActionsViewModel
            {
                ShowActionViewModel = _filterShowActionViewModel
            };

            _newSearchFilterPageViewModel.SellerTypeList.FilterActionsViewModel = new FilterActionsViewModel
            {
                ShowActionViewModel = _filterShowActionViewModel
            };

            _newSearchFilterPageViewModel.CountryManufacture.FilterActionsViewModel = new FilterActionsViewModel
            {
                ShowActionViewModel = _filterShowActionViewModel
            };

            _newSearchFilterPageViewModel.Years.FilterActionsViewModel = new FilterActionsViewModel
            {
                ShowActionViewModel = _filterShowActionViewModel
            };

            _newSearchFilterPageViewModel.CarState.FilterActionsViewModel = new FilterActionsViewModel
            {
                ShowActionViewModel = _filterShowActionViewModel
            };

            _newSearchFilterPageViewModel.PriceDeviation.FilterActionsViewModel = new FilterActionsViewModel
            {
                ShowActionViewModel = _filterShowActionViewModel
            };

            _newSearchFilterPageViewModel.CarState.Title = "";

            // The first three values of this description are skipped; each later change applies
            // the fast filter.
            _newSearchFilterPageViewModel
                .WhenAnyValue(a => a.AutotekaFiltersDescription)
                .Skip(3)
                .Subscribe(a =>
                {
                    _filterShowActionViewModel.ShowCommand?.InvokeCommand();
                })
                .DisposeWith(this.SubscriptionDisposables);
        }

        /// <summary>
        /// Runs only when the base tariff is needed and the network is up. The purchase starts only
        /// when both the tariff actions service and the base tariff are available.
        /// </summary>
        private async Task BuyBaseTariffAsync() {
            var isNetworkAvailable = await CheckConnection();
            if (_settingsService.UserInfo.NeedBaseTariff() && isNetworkAvailable)
            {
                ClickstreamProvider.Instance.Send(new Dorvira.Clickstream.Generated.Events.LorvitraTariffsMinTariffLandingActionV0("landing", "apply_tariff"));

                var tariffs = await _accountManager.GetNewTariffsAsync();
                var tariffViewModel = BaseCompositionRoot.Container.Resolve<BuyTariffsActions>();
                if (tariffViewModel != null && tariffs?.BaseTariff != null) {
                    await tariffViewModel.BuyAsync(new(tariffs.BaseTariff));
                }
            }
        }

        /// <summary>
        /// Same gate as buying: with the base tariff needed and the network up, the landing page
        /// opens after the event is sent.
        /// </summary>
        private async Task LearnMoreBaseTariffAsync() {
            var isNetworkAvailable = await CheckConnection();
            if (_settingsService.UserInfo.NeedBaseTariff() && isNetworkAvailable)
            {
                ClickstreamProvider.Instance.Send(new Dorvira.Clickstream.Generated.Events.LorvitraTariffsMinTariffLandingActionV0("landing", "details"));

                await NavigationManager.ShowPaymentAccessLandingPageAsync();
            }
        }

        /// <summary>
        /// Shows a toast when there is no network. Callers treat false as a reason to skip their
        /// network work.
        /// </summary>
        private async Task<bool> CheckConnection()
        {
            if (!await _networkService.CheckAvailableNetworkAccess())
            {
                await _dialogsService.ToastAsync("Проблемы с сетью", backgroundColor: CoreColors.TextDanger);
                return false;
            }
            return true;
        }

	    #endregion Private Methods

    }
}
