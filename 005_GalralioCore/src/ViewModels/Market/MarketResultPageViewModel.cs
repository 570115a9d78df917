/*
 * Shows the car market screen: a paged list of adverts, summary tiles and price statistics by
 * region, driven by a market filter. The filter comes from a deep link in Prepare, from the
 * server's current filter, or from the filter page. NeedToUpdate rebuilds the paged list when
 * needed and runs InitializeDataAsync, and the list calls LoadItems for each page. LoadItems
 * resolves the filter, fetches market data and statistics, and falls back to a preview panel when
 * the filter is unusable or a free tariff has run out of requests. The fields _filter, _fromUri,
 * _isTestPeriodEnded and CountHistory are shared by the loading path and the user commands.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Logger;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Market;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Market;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.Models.RestResponses.Market;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Rights;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Controls;
using Galralio.Core.ViewModels.Market.Filter;
using Galralio.Core.ViewModels.Market.Items;
using Galralio.Core.ViewModels.Search.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;

namespace Galralio.Core.ViewModels.Market
{
    public class MarketResultPageViewModel : BasePageViewModel, ITabSelectionViewModelAware
    {
        /// <summary>
        /// Passed to GetMarketHistoryAsync and compared with CountHistory in LoadItems (more than
        /// 3) and ShowFilterAsync (3 or more) as the free-tariff request limit.
        /// </summary>
        private const int AdvertCount = 3;
        /// <summary>
        /// Page size handed to CarAdvertsViewModel, so LoadItems is asked for 30 adverts at a time.
        /// </summary>
        private const int PageSize = 30;

        private readonly IAuthorizationService _authorizationService;
        private readonly IDialogsService _dialogsService;
        private readonly IMarketManager _marketManager;

        private readonly IRightsService _rightsService;
        private readonly ISettingsService _settingsService;
        private readonly ReactiveCommand<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult> _showActionsCommand;
        /// <summary>
        /// Advert whose regional statistics replace the filter-based ones, together with _pageType;
        /// ShowFilterAsync clears it.
        /// </summary>
        private int? _advertId;

        /// <summary>
        /// Shared query for every market, statistics and share request; actions on single adverts
        /// and region picks change it in place.
        /// </summary>
        private GetMarketRequestParametersDto _filter;
        /// <summary>
        /// True from a deep link in Prepare until the view disappears; while set, LoadItems and
        /// SetPreviewVisible use the filter even if IsValid returns false.
        /// </summary>
        private bool _fromUri;
        private bool _isTestPeriodEnded;
        private string _modelName;
        /// <summary>
        /// Set by Prepare so that the next NeedToUpdate rebuilds the paged list instead of reusing
        /// it.
        /// </summary>
        private bool _needToUpdate;
        /// <summary>
        /// Which tab a deep link asked for; UpdateAdvertStatisticAsync applies it once and then
        /// clears it.
        /// </summary>
        private PagesTypeEnum? _pageType;

        private string _regionId;

        public MarketResultPageViewModel(
            IMarketManager marketManager,
            IAuthorizationService authorizationService,
            IDialogsService dialogsService,
            IRightsService rightsService,
            ISettingsService settingsService)
        {
            _marketManager = marketManager;
            _authorizationService = authorizationService;
            _dialogsService = dialogsService;
            _rightsService = rightsService;
            _settingsService = settingsService;

            // The toggle starts on the first entry of the market type dictionary and shows each
            // entry's Name.
            ItemsToggleControlViewModel = new ToggleControlConstantModelViewModel(null, null,
                ConstantsDictionaries.MarketTypeDictionary, ConstantsDictionaries.MarketTypeDictionary[0], item => item.Name);
            // These two commands pass notifyIsBusyChanged: false, unlike the other commands
            // created below.
            _showActionsCommand = this.CreateCommandFromTask<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult>(ShowActionsAsync, notifyIsBusyChanged: false);
            InitializeDataCommand = this.CreateCommandFromTask<bool>(InitializeDataAsync, notifyIsBusyChanged: false);
            ShareMarketEvaluationCommand = this.CreateCommandFromTask(ShareMarketEvaluationAsync);
            GoToFilterCommand = this.CreateCommandFromTask(ShowFilterAsync);
            ShowHistoryCommand = this.CreateCommandFromTask(ShowHistoryAsync);
            RefreshCommand = this.CreateCommandFromTask(RefreshAsync);
            EvaluateCommand = this.CreateCommandFromTask(EvaluateAsync);
            ShowRegionMarketCommand = this.CreateCommandFromTask<MarketStatisticItemViewModel>(ShowRegionMarketAsync);
            UpdateHeaderColors();
        }

        public ToggleControlConstantModelViewModel ItemsToggleControlViewModel { get; }

        [Reactive]
        public bool IsAdvertEmpty { get; private set; }

        [Reactive]
        public bool IsStatisticEmpty { get; private set; }

        [Reactive]
        public bool OnlyDemoMarket { get; set; }

        [Reactive]
        public CarAdvertsViewModel CarAdverts { get; private set; }

        [Reactive]
        public string CarModel { get; set; }

        [Reactive]
        public bool IsFreeTariff { get; private set; }

        [Reactive]
        public bool IsPreviewVisible { get; private set; }

        [Reactive]
        public Color HeaderBackgroundColor { get; private set; }

        [Reactive]
        public Color HeaderTitleTextColor { get; private set; }

        [Reactive]
        public MarketInfoItemViewModel[] Infos { get; set; }

        /// <summary>
        /// Number of history entries returned by the last SetPreviewVisible call, or null if no
        /// data came back; 0 shows the preview panel.
        /// </summary>
        public int? CountHistory { get; private set; }

        [Reactive]
        public MarketCommonModelDto Data { get; set; }

        [Reactive]
        public SearchResultItemViewModel[] AllItems { get; private set; }

        [Reactive]
        public AdvertStatisticItem StatisticItems { get; private set; }

        [Reactive]
        public MarketStatisticItemViewModel[] MarketStatistic { get; private set; }

        [Reactive]
        public MarketStatisticItemGroup[] Items { get; private set; }

        [Reactive]
        public string InfoTitleText { get; private set; }

        [Reactive]
        public string InfoDescriptionText { get; private set; }

        [Reactive]
        public string InfoButtonText { get; private set; }

        [Reactive]
        public bool IsLoading { get; private set; }

        public ReactiveCommand<bool, Unit> InitializeDataCommand { get; }

        public ReactiveCommand<Unit, Unit> ShareMarketEvaluationCommand { get; }

        public ICommand GoToFilterCommand { get; }

        public ICommand ShowHistoryCommand { get; }

        public ICommand RefreshCommand { get; }

        public ICommand EvaluateCommand { get; }

        public ICommand ShowRegionMarketCommand { get; }

        public override void Prepare(UriNavigationParameter param)
        {
            base.Prepare(param);

            // A link without query parameters leaves the current state as it is and triggers no
            // load.
            if (param.Queries.IsNullOrEmpty()) return;

            _needToUpdate = true;
            var regionIds = param.Queries?.FirstOrDefault(item => item.Key == "regionids").Value;
            _advertId = param.AdvertId;
            // The region id is taken from the "regionids" query only when an advert id is present;
            // otherwise it becomes an empty string.
            _regionId = _advertId != null ? regionIds?.FirstOrDefault() : string.Empty;
            _pageType = param.PageType;
            _fromUri = true;
            // The filter is built from the link's queries, and _fromUri makes it usable even if it
            // fails IsValid.
            _filter = GetMarketRequestParametersDto.Create(param.Queries);
            IsLoading = true;
            NeedToUpdate();
        }

        public override void ViewAppearing() {
            base.ViewAppearing();

            // In demo mode IsFreeTariff keeps its old value.
            if (!IsDemo) {
                IsFreeTariff = ConstUtils.IsFreeTariff(_settingsService);
            }

            // A free user whose test period has ended gets the preview panel rebuilt in the
            // background each time the view appears.
            if (IsFreeTariff && _isTestPeriodEnded) {
                SetPreviewVisible(_isTestPeriodEnded).FireAndForget();
            }
        }

        public override void ViewDisappearing() {
            base.ViewDisappearing();

            _fromUri = false;
        }

        public void OnCurrentTabSelected(bool sameTab)
        {
            // Reselecting the tab that is already shown does not reload. The in-app communication
            // command runs either way.
            if (!sameTab)
            {
                NeedToUpdate();
            }

            ShowInAppCommunicationCommand.InvokeCommand<InAppCommunicationModel[]>(null);
        }

        public void OnCurrentTabUnselected() { }

        /// <summary>
        /// If a notification is shown, hiding it uses up the back press and the page stays open.
        /// </summary>
        protected override bool OnBackButtonPressed() => HidingAppNotification() || base.OnBackButtonPressed();

        private void NeedToUpdate()
        {
            // The list is rebuilt when Prepare asked for it or when none exists yet, so CarAdverts
            // is never null by the time InitializeDataAsync refreshes it.
            if (_needToUpdate || CarAdverts == null)
            {
                _needToUpdate = false;
                SetItems();
            }

            InitializeDataCommand.InvokeCommand(true);
        }

        private void SetItems()
        {
            // Each call replaces the list with a new one whose pages come from LoadItems;
            // DisposeWith ties the old and new instances to CommandDisposables.
            CarAdverts = new CarAdvertsViewModel(PageSize ,LoadItems, isFirstAppearingObservable: IsFirstAppearingObservable, clickstreamVisibleItemType: "market", banners: Banners).DisposeWith(CommandDisposables);
        }

        /// <summary>
        /// Loads the history count, may resolve the filter and chooses the preview panel texts. If
        /// isRequestNotAvailable is true on entry, the filter is not touched and the "out of
        /// requests" branch is taken for free users.
        /// </summary>
        private async Task SetPreviewVisible(bool isRequestNotAvailable = false)
        {
            if (IsDemo)
            {
                return;
            }

            var countHistoryReq = await _marketManager.GetMarketHistoryAsync(AdvertCount);
            CountHistory = countHistoryReq?.Data?.Length;
            // Empty history means the user has never evaluated a market, so the introductory
            // preview is shown.
            IsPreviewVisible = CountHistory == 0;

            if (!isRequestNotAvailable) {
                // The filter is resolved only when there is none, or when it is invalid and did
                // not come from a link.
                if (_filter == null || (!_fromUri && !_filter.IsValid())) {
                    // The server's current filter is fetched only when there is no shared filter
                    // and no preview is shown; otherwise the test period counts as not ended.
                    if (_filter?.Share == null && !IsPreviewVisible)
                    {
                        (_isTestPeriodEnded, _filter) = await _marketManager.GetCurrentFilterAsync();
                    }
                    else
                    {
                        (_isTestPeriodEnded, _filter) = (false, _filter);
                    }
                }

                if (_isTestPeriodEnded) {
                    isRequestNotAvailable = true;
                }
            }

            // Paid tariff: only the evaluate prompt is set. Free tariff: the tariff prompt wins
            // over the try-free prompt and also forces the panel visible. A free user with history
            // and requests left keeps the previous texts.
            if (!IsFreeTariff) {
                if (IsPreviewVisible) {
                    SetInfoText("Оценить авто", "Оценка авто в Galralio", "Здесь собрана статистика по всем объявлениям. Это поможет понять реальную рыночную стоимость, срок продажи, ликвидность и\u00A0др. показатели.");
                }
            } else if (isRequestNotAvailable) {
                SetInfoText("Подключить тариф", "Тестовые запросы закончились", "Чтобы продолжить пользоваться рынком, необходимо подключить тариф");
                IsPreviewVisible = true;
            } else if (IsPreviewVisible) {
                SetInfoText("Попробовать бесплатно", "Оценка авто в Galralio", "Здесь собрана статистика по всем объявлениям. Это поможет понять реальную рыночную стоимость, срок продажи, ликвидность и\u00A0др. показатели.");
            }
        }

        private void SetInfoText(string buttonText, string titleText, string descriptionText) {
            InfoButtonText = buttonText;
            InfoTitleText = titleText;
            InfoDescriptionText = descriptionText;
        }

        private Task RefreshAsync() => UpdateStatisticAsync();

        private Task EvaluateAsync()
        {
            // Free users on demo-only data or past their test period are sent to the tariffs page
            // instead of the filter.
            if (IsFreeTariff && (OnlyDemoMarket || _isTestPeriodEnded))
            {
                ClickstreamProvider.Instance.Send(new LorvitraMarketTariffActivateV0());
                return NavigationManager.ShowTariffsPageAsync();
            }
            // The click event records try-free for free users and evaluate for paid users; both
            // then open the filter.
            var clickEvent = IsFreeTariff
                ? new LorvitraMarketTryFreeV0() as BaseClickstreamEvent
                : new LorvitraMarketEvaluateV0();
            ClickstreamProvider.Instance.Send(clickEvent);
            return ShowFilterAsync();
        }

        private async Task UpdateAdvertStatisticAsync()
        {
            // Search selects toggle item 1 and Statistic selects item 2. _pageType is then
            // cleared, so later loads fall through to filter-based statistics.
            switch (_pageType)
            {
                case PagesTypeEnum.Search:
                    ItemsToggleControlViewModel.SetSelectedItem(1);
                    _pageType = null;
                    break;
                case PagesTypeEnum.Statistic:
                    ItemsToggleControlViewModel.SetSelectedItem(2);
                    _pageType = null;
                    break;
                default:
                    break;
            }

            // Requires _advertId; LoadItems calls this only after checking that it is not null.
            var stats = await _marketManager.GetAdvertStatisticsByRegionsAsync(_advertId.Value);
            StatisticItems = stats;
            CalculateStatistic();
        }

        private async Task UpdateStatisticAsync()
        {
            // Statistics follow the current filter; RefreshAsync and the non-advert path of
            // LoadItems both end here.
            var stats = await _marketManager.GetStatisticsByRegionsAsync(_filter);
            StatisticItems = stats;
            CalculateStatistic();
        }

        /// <summary>
        /// Builds one flat list: the main items first, then min-price and max-price regions
        /// labelled by Text. It then groups the list by Text into sections in the order each Text
        /// first appears. For example, 4 main items, 2 min-price and 2 max-price regions give the
        /// main sections followed by two labelled sections.
        /// </summary>
        private void CalculateStatistic()
        {
            var statsItems = new List<MarketStatisticItemViewModel>();
            var mainStats = StatisticItems?.Items?.Select(
                item => new MarketStatisticItemViewModel(item, _regionId));
            if (mainStats != null)
            {
                statsItems.AddRange(mainStats);
            }
            // A null array makes the comparison false and skips the block, so only arrays that are
            // present add items.
            if (StatisticItems?.MinPricesItems?.Length >= 0)
            {
                var minPricesStats = GetStatisticItems(StatisticItems?.MinPricesItems, "Регионы с мин. ценами");
                if (minPricesStats == null)
                {
                    return;
                }
                statsItems.AddRange(minPricesStats);
            }
            if (StatisticItems?.MaxPricesItems?.Length >= 0)
            {
                var maxPricesStats = GetStatisticItems(StatisticItems?.MaxPricesItems, "Регионы с макс. ценами");
                if (maxPricesStats == null)
                {
                    return;
                }
                statsItems.AddRange(maxPricesStats);
            }

            MarketStatistic = statsItems.VerifyToArray();
            Items = MarketStatistic?.Select(a => a).GroupBy(a => a.Text).Select(g => new MarketStatisticItemGroup(g.Key, g)).ToArray();
            // Drives the empty-state view; a missing response and a response with no items look
            // the same.
            IsStatisticEmpty = Items == null || Items.Length == 0;
        }

        private void SetFirstTab() {
            ItemsToggleControlViewModel.SetSelectedItem(1);
        }

        private MarketStatisticItemViewModel[] GetStatisticItems(
            AdvertStatisticModel[] statistic, string region)
        {
            if (statistic == null)
            {
                return null;
            }

            return statistic.Select(item => new MarketStatisticItemViewModel(item, _regionId) { Text = region }).VerifyToArray();
        }

        /// <summary>
        /// Paging callback for CarAdverts. It fetches the whole market for the filter and slices it
        /// locally, so every page request makes the full market and statistics calls again.
        /// </summary>
        private async Task<IEnumerable<ISearchResultItemViewModel>> LoadItems(int start, int count)
        {
            try
            {
                // Same condition as in SetPreviewVisible. Here a shared filter on a free tariff
                // with more than 3 history entries marks the test period as ended instead of
                // fetching.
                if (_filter == null || !(_fromUri || _filter.IsValid()))
                {
                    if (_filter?.Share == null)
                    {
                        (_isTestPeriodEnded, _filter) = await _marketManager.GetCurrentFilterAsync();
                    }
                    else if (IsFreeTariff && CountHistory > AdvertCount)
                    {
                        (_isTestPeriodEnded, _filter) = (true, _filter);
                    }
                    else
                    {
                        (_isTestPeriodEnded, _filter) = (false, _filter);
                    }
                }

                // Any unusable filter or ended test period shows the preview panel and gives the
                // list an empty page.
                if (_isTestPeriodEnded || _filter == null || (!_fromUri && !_filter.IsValid()))
                {
                    await SetPreviewVisible(_isTestPeriodEnded);

                    return Array.Empty<SearchResultItemViewModel>();
                }

                BaseResponse<MarketCommonModelDto> req;
                if (IsDemo)
                {
                    // Demo mode ignores the filter and loads fixed demo data.
                    req = await _marketManager.GetDemoMarketAsync();
                }
                else
                {
                    req = await _marketManager.GetMarketAsync(_filter);
                }
                Data = req?.Data;
                if (Data != null && IsFreeTariff)
                {
                    // Free users are limited to demo data when the server says so or their test
                    // period has ended. A non-demo session that gets demo-only data is treated as
                    // out of requests and shows no adverts.
                    OnlyDemoMarket = Data.OnlyDemoMarket || _isTestPeriodEnded;
                    if (Data.OnlyDemoMarket && !IsDemo)
                    {
                        _isTestPeriodEnded = Data.OnlyDemoMarket;
                        await SetPreviewVisible(_isTestPeriodEnded);
                        return Array.Empty<SearchResultItemViewModel>();
                    }
                }
                _modelName = Data?.Adverts?.FirstOrDefault()?.Name;
                // The title uses the first advert's name plus the total, for example "Model (1
                // 234)" style text from ToCount; no name gives a null title.
                CarModel = !string.IsNullOrWhiteSpace(_modelName) ? $"{_modelName} ({Data?.TotalCars.ToCount()})" : null;
                Infos = GetCommonInfo(Data);
                // Advert-based statistics are used only when a link supplied both a page type and
                // an advert id; demo mode loads no statistics.
                if (!IsDemo && _pageType is PagesTypeEnum.Search or PagesTypeEnum.Statistic && _advertId is not null)
                {
                    await UpdateAdvertStatisticAsync();
                }
                else if (!IsDemo)
                {
                    await UpdateStatisticAsync();
                }

                IsAdvertEmpty = Data?.Adverts?.Any() != true;
                // AllItems holds everything up to the end of this page. For start 30 and count 30
                // it holds adverts 0–59, and the page returned is adverts 30–59.
                AllItems = GetAdverts(0, start + count);
                return GetAdverts(start, count);
            }
            finally
            {
                // IsLoading is cleared even when an early return or an exception ends the load.
                IsLoading = false;
            }
        }

        private async Task InitializeDataAsync(bool needCallUpdate)
        {
            // Free users get their authorization rechecked before the tariff flag is refreshed
            // from settings.
            if (IsFreeTariff)
            {
                await _authorizationService.CheckAuthAsync();
                CheckFreeTariff();
            }

            await SetPreviewVisible(OnlyDemoMarket);

            if (_filter == null)
            {
                return;
            }

            // A valid filter, or one that has not produced items yet, reloads the list when asked.
            // An invalid filter after a load opens the filter page for paid users only.
            if (_filter.IsValid() || AllItems == null)
            {
                if (needCallUpdate)
                {
                    CarAdverts.RefreshCommand.InvokeCommand();
                }
            }
            else if (!IsFreeTariff)
            {
                ShowFilterAsync().FireAndForget();
            }
        }

        private void CheckFreeTariff() {
            IsFreeTariff = ConstUtils.IsFreeTariff(_settingsService);
        }

        private async Task<SearchResultCarActionsPageNavigationResult> ShowActionsAsync(SearchResultItemViewModel selectedCar)
        {
            // The checks run in order: base tariff, missing car, promocode lock, demo mode. Only a
            // real, allowed advert reaches the car page.
            if (_settingsService.UserInfo.NeedBaseTariff())
            {
                await NavigationManager.ShowPaymentAccessLandingPageAsync();
                return null;
            }

            SearchResultCarActionsPageNavigationResult navigationResult = null;

            if (selectedCar == null)
            {
                logger.InformationEx("selectedCar is null");
                return navigationResult;
            }

            if (selectedCar.IsDisabledByPromocode)
            {
                await BaseCompositionRoot.Container.Resolve<IDialogsService>()
                    .NewConfirmAsync("41328f4c-7658-4e0a-90bd-673c9b6e4bd2", "Недоступен по условиям подключенного тарифа", "Измените параметры сохраненного поиска с учетом ограничений промокода", image: "ic_lock", textAlignment: HTextAlignment.Center);
                return navigationResult;
            }

            if (IsDemo)
            {
                await NavigationManager.HidePopupPageAsync();
                await SendDemoAccessEvent();
                return navigationResult;
            }

            ClickstreamProvider.Instance.Send(new LorvitraAdClickV1(selectedCar.Id, "market"));

            // The car page returns the chosen action, or null if nothing was chosen.
            navigationResult = await ConstUtils.OpenCarAsync(NavigationManager, selectedCar, "market", true, true);
            if (navigationResult == null)
            {
                return navigationResult;
            }

            switch (navigationResult.SelectedAction)
            {
                case SearchCarResultAction.Hide:
                    // With UseImv true the advert is removed without calling TryHideItemAsync.
                    // Otherwise it is removed only if hiding succeeded and the list still holds
                    // it.
                    var needRemove = _settingsService.UserInfo?.UseImv == true
                        || await selectedCar.TryHideItemAsync() && CarAdverts.Items.Contains(selectedCar);

                    if (needRemove)
                    {
                        CarAdverts.Items.Remove(selectedCar);
                    }

                    break;
                case SearchCarResultAction.MarketExclude:
                    if (_filter != null)
                    {
                        // Excluded ids go into the shared filter, so the refresh below reloads the
                        // market without that advert; the first exclusion creates the array.
                        _filter.ExcludeAdvertIds = _filter.ExcludeAdvertIds.IsNullOrEmpty()
                            ? new[] {navigationResult.Car.Id}
                            : _filter.ExcludeAdvertIds.Append(navigationResult.Car.Id);
                        await CarAdverts.RefreshCommand.Execute();
                    }

                    break;
                case SearchCarResultAction.MarketInclude:
                    if (_filter != null)
                    {
                        // Including an advert takes its id out of the exclusion list and reloads
                        // with the changed filter.
                        _filter.ExcludeAdvertIds = _filter.ExcludeAdvertIds.Remove(navigationResult.Car.Id);
                        await CarAdverts.RefreshCommand.Execute();
                    }

                    break;
                default:
                    break;
            }

            return navigationResult;
        }

        private async Task ShowHistoryAsync() {
            if (IsDemo) {
                await SendDemoAccessEvent();
                return;
            }

            ClickstreamProvider.Instance.Send(new LorvitraMarketHistoryV0());

            // The history page receives whether the test period has ended.
            await NavigationManager.NavigateAsync<MarketHistoryPageViewModel, NavigationParameter<bool>>(new NavigationParameter<bool>(_isTestPeriodEnded));
        }

        private async Task ShowFilterAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraMarketFiltersV0());

            // The event is sent before the rights check, so denied attempts are recorded too. Demo
            // mode skips the rights check.
            if (IsDemo || _rightsService.CheckRights("market", true))
            {
                // An empty filter is created so that the filter page always has an object to edit.
                _filter ??= new GetMarketRequestParametersDto();

                var result = await NavigationManager.NavigateAsync<MarketFilterPageViewModel,
                    MarketFilterPageNavigationParameter, MarketFilterPageNavigationResult>(
                    new MarketFilterPageNavigationParameter(_filter, _isTestPeriodEnded || ((IsFreeTariff && CountHistory >= AdvertCount) ? true : false)));
                if (result?.Result != null)
                {
                    // A returned filter takes over: the preview is hidden, advert-based statistics
                    // are dropped, and a new list is built and refreshed.
                    IsPreviewVisible = false;
                    _advertId = null;
                    _filter = result.Result;
                    _filter.IsFilterNull = false;
                    SetItems();
                    MainContentState.IsBusy = false;
                    await CarAdverts.RefreshCommand.Execute();
                }
            }
        }

        private MarketInfoItemViewModel[] GetCommonInfo(MarketCommonModelDto data)
        {
            // Null data, a null total or a total of zero all give no tiles.
            if (!(data?.TotalCars > 0))
            {
                return null;
            }

            var infos = new List<MarketInfoItemViewModel>
            {
                new MarketInfoItemViewModel(
                    new MarketInfoModel
                    {
                        Id = "Средняя цена",
                        Name = data.AvgPrice?.ToPrice(SignOptions.None, true) ?? "—"
                    }, SelectItemAsync),
                new MarketInfoItemViewModel(
                    new MarketInfoModel
                    {
                        Id = "Средний пробег",
                        Name = data.AvgMileage.ToMileage()
                    }, SelectItemAsync),
                new MarketInfoItemViewModel(
                    new MarketInfoModel
                    {
                        Id = "Ср. срок продажи",
                        Name = data.AvgSoldDays.ToDaysDeclension("—")
                    }, SelectItemAsync),
                new MarketInfoItemViewModel(
                    new MarketInfoModel
                    {
                        Id = "Продано за 3 мес",
                        Name = data.SoldCount.ToCount()
                    }, SelectItemAsync)
            };

            // Liquidity is added as a fifth tile only when it is positive. Its explanation text
            // appears only when both published counts are positive.
            if (!(data.Liquidity > 0))
            {
                return infos.ToArray();
            }
            var descr = data == null || !(data.PublishedSoldCount > 0) || !(data.PublishedCount > 0) ? null
                : $"За 3 месяца было продано {data.PublishedSoldCount} авто из {data.PublishedCount} опубликованных за данный период, что составляет {data.Liquidity}%";
            infos.Add(new MarketInfoItemViewModel(
                new MarketInfoModel
                {
                    Id = "Ликвидность",
                    Name = data.Liquidity.ToPercent(), 
                    Description = descr
                }, SelectItemAsync));

            return infos.ToArray();
        }

        private async Task SelectItemAsync(SelectableItemVm<MarketInfoModel> item) {
            if (IsDemo) {
                await NavigationManager.HideDemoPopupPageAsync();
            }
            // Only the liquidity tile sets Description, so only that tile opens a popup; the other
            // tiles only hide the demo popup in demo mode.
            if (!string.IsNullOrWhiteSpace(item.Item?.Description)) {
                NavigationManager.ShowPopupPageAsync(new MessageButtonBackdropPageNavigationParameter(
                    "30e5f423-f6c8-496d-a2c6-194f1bed52eb", "Ликвидность", item.Item.Description));
            }
            await Task.CompletedTask;
        }

        private Task ShowRegionMarketAsync(MarketStatisticItemViewModel info) {
            if (info == null) {
                return Task.CompletedTask;
            }
            ClickstreamProvider.Instance.Send(new LorvitraMarketRegionsStatItemV0());
            if (_filter != null) {
                // A region id of -1 clears the region restriction; any other id filters to that
                // single region. The advert type is switched to "actual".
                _filter.DorviraRegionIds = info.Model.DorviraRegionId == -1 ? Array.Empty<int>() : new[] { info.Model.DorviraRegionId };
                _filter.AdvertType = "actual";
            }
            // The first tab is selected and the list is rebuilt with the changed filter.
            SetFirstTab();
            SetItems();

            return Task.CompletedTask;
        }

        private async Task ShareMarketEvaluationAsync() {
            // The share event is sent before the checks. Free users then get nothing, and demo
            // users get the demo access event.
            ClickstreamProvider.Instance.Send(new LorvitraMarketShareV0());

            if (IsFreeTariff) {
                return;
            }

            if (IsDemo)
            {
                await SendDemoAccessEvent();
                return;
            }

            // Without a filter no share request is made, and the user sees the same failure toast
            // as for an empty link.
            var url = _filter != null ? await _marketManager.ShareMarketAsync(_filter) : null;
            if (!string.IsNullOrEmpty(url)) {
                await HProvider.Shared.ShareRequestAsync(
                    $"Посмотрите рынок автомобиля {_modelName} в приложении Galralio \n\n{url}");
            } else {
                _dialogsService.Toast("Не удалось получить ссылку, обратитесь в службу поддержки");
            }
        }

        private void UpdateHeaderColors()
        {
            HeaderBackgroundColor = CoreColors.BgBaseDefault;
            HeaderTitleTextColor = CoreColors.TextPrimary;
        }

        private SearchResultItemViewModel[] GetAdverts(int start, int count)
        {
            // Returns null when there is no data. Every advert gets the shared actions command, so
            // taps go through ShowActionsAsync.
            return Data?.Adverts?
                .Skip(start)
                .Take(count)
                .Select(item => new SearchResultItemViewModel(item, false, SearchResultItemViewModel.SearchResultItemPageType.Market, false, false, null)
                {
                    ShowActionsCommand = _showActionsCommand
                })
                .ToArray();
        }
    }
}
