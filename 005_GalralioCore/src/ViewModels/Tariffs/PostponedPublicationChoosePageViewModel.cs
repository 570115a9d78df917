/*
 * Drives a page where the user buys a delayed-publication service for a chosen region, optionally
 * together with a one- or three-month tariff. Prepare stores the region list and starts InitAsync,
 * which loads the banner state, the profile, favourite regions, the home region and the
 * pre-publish offers. Separately, the first appearance runs InitializeDataAsync, which loads
 * tariffs and builds the 30/90-day period toggle; that toggle filters Items through LoadItems.
 * Region choice, the all-regions toggle and the tariff toggle feed CalculatePrice, which rebuilds
 * the button total from shared price fields. PayCommandAsync hands region ids, price and an
 * optional tariff to BuyTariffsActions and waits on a TaskCompletionSource for the outcome.
 */
namespace Galralio.Core.ViewModels.Tariffs
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Dorvira.Clickstream.Generated.Events;
    using DynamicData;
    using DynamicData.Binding;
    using Galralio.Core.Analytics.Interfaces;
    using Galralio.Core.Common;
    using Galralio.Core.Common.Utils;
    using Galralio.Core.Enums;
    using Extensions;
    using Galralio.Core.ViewModels.PostponedPublication;
    using Galralio.Core.ViewModels.PostponedPublication.Items;
    using Galralio.Core.ViewModels.Tariffs.Items;
    using Managers.Account;
    using Managers.DorviraPrePublish;
    using Managers.Dictionarys;
    using Managers.Services;
    using Models;
    using Models.Dto.Account;
    using Models.Dto.Auction;
    using Models.Dto.Subscription;
    using Models.RestResponses.Account;
    using Models.RestResponses.Common;
    using Models.RestResponses.Services;
    using Navigation.Parameters;
    using Navigation.Results;
    using ReactiveUI;
    using ReactiveUI.Fody.Helpers;
    using Galralio.Core.Services.Dialogs;
    using Galralio.Core.Services.Network;
    using Galralio.Core.Services.Settings;
    using ViewModels.Auction.Items;
    using ViewModels.Base;
    using ViewModels.Common;
    using ViewModels.Controls;
    using ViewModels.Subscriptions.Items;
    using ReactiveExtension = Extensions.ReactiveExtension;

    /// <summary>
    /// State is split between private price fields (_selectedRegionPrice,
    /// _prePublishAllRussiaPrice) and reactive properties the view binds to, and both region
    /// selection handlers end with CalculatePrice so the button text follows the new price.
    /// </summary>
    public class PostponedPublicationChoosePageViewModel :
        BasePageViewModel<PostponedPublicationChoosePageNavigationParameter>
    {
        /// <summary>
        /// These are the durations accepted when picking the pre-publish offer in InitAsync: an
        /// offer matches only if its DurationValue equals TwoWeeks or Months.
        /// </summary>
        private const int TwoWeeks = 2;
        private const int Months = 3;
        /// <summary>
        /// This region id marks the all-regions offer. InitAsync matches it against the first entry
        /// of an offer's RegionsIds, and PayCommandAsync appends it to the paid ids when
        /// IsNeedRegionChange is on.
        /// </summary>
        private const int AllRussia = -1;
        private readonly IAccountManager _accountManager;
        private readonly INetworkService _networkService;
        private readonly IDialogsService _dialogsService;
        private readonly ISettingsService _settingsService;
        private readonly IDictionaryManager _dictionaryManager;
        private readonly IDorviraPrePublishManager _dorviraPrePublishManager;
        private readonly IServicesManager _servicesManager;
        private readonly BuyTariffsActions _buyServiceActions;
        private DorviraPrePublishModel[] _dorviraPrePublish;
        private DorviraPrePublishModel? _dorviraPrePublishItem;
        private NewTariffsResponse _tariffsData;
        /// <summary>
        /// Holds the tariff group the user last chose. LoadItems uses it to keep the same group
        /// selected when the period toggle switches between one- and three-month tariffs.
        /// </summary>
        private TariffGroupTypeEnum? _selectedGroup;
        private int? _regionId;
        private RegionItem[] _regions;
        private int? _selectedRegionPrice;
        private int? _prePublishAllRussiaPrice;
        private MyProfileDto _userProfile;
        /// <summary>
        /// Holds the current tariff id from the profile, falling back to settings and then 0. With
        /// 0, LoadItems preselects the first item and the period toggle opens on 90 days.
        /// </summary>
        private int _tariffId;
        private AdditionalInfoSelectableItemViewModel[] _tariffPeriods;
        /// <summary>
        /// The purchase flow completes this with its result. A new one is created for each payment
        /// attempt, after the previous one is completed with null.
        /// </summary>
        private TaskCompletionSource<PurchaseResult> _makePaymentTcs;

        public PostponedPublicationChoosePageViewModel(
            IAccountManager accountManager,
            BuyTariffsActions buyTariffsActions,
            INetworkService networkService,
            IDialogsService dialogsService,
            ISettingsService settingsService,
            IDictionaryManager dictionaryManager,
            IDorviraPrePublishManager dorviraPrePublishManager,
            IServicesManager servicesManager)
        {
            Items = new MvxThreadSafeObservableCollection<PaymentItemViewModel>();
            IsLoading = true;
            _accountManager = accountManager;
            _networkService = networkService;
            _dialogsService = dialogsService;
            _settingsService = settingsService;
            _dictionaryManager = dictionaryManager;
            _dorviraPrePublishManager = dorviraPrePublishManager;
            _servicesManager = servicesManager;
            _buyServiceActions = buyTariffsActions;

            PayCommand = this.CreateCommandFromTask(PayCommandAsync);
            SetRegionCommand = this.CreateCommandFromAction<int>(SetRegionAsync);
            ShowInfoCommand = this.CreateCommandFromAction(ShowInfo);
            CalculatePriceCommand = this.CreateCommandFromAction(NeedRegionChange);
            ProlongTariffCommand = this.CreateCommandFromAction(ProlongTariff);

            // Tariff loading runs once, on the first appearance of the page, independently of the
            // InitAsync call started from Prepare.
            IsFirstAppearingObservable
                .ToSignal()
                .InvokeCommand(this.CreateCommandFromTask(InitializeDataAsync))
                .DisposeWith(SubscriptionDisposables);
            // Makes selection exclusive: whichever item fires SelectCommand becomes the only one
            // with IsSelected set to true.
            Items
                .ToObservableChangeSet()
                .MergeMany(a => a.SelectCommand)
                .Subscribe(a => Items.InvokeForEach(b => b.IsSelected = Equals(a, b)))
                .DisposeWith(SubscriptionDisposables);
            // Buffer(2, 1) pairs each SelectedTariff value with the previous one. WhenAnyValue
            // emits the initial null, so the first real selection arrives as (null, item).
            // Throttle collapses bursts within 50 ms, and the handler runs on the main thread
            // because it touches bound properties.
            this
                .WhenAnyValue(p => p.SelectedTariff)
                .Buffer(2, 1)
                .Select(b => (b[0], b[1]))
                .Throttle(TimeSpan.FromMilliseconds(50))
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(item =>
                {
                    // Only the new value matters here. A null new selection, for example when
                    // LoadItems finds no matching item, leaves the prices as they were.
                    if (item.Item2 != null)
                    {
                        item.Item2.IsSelected = true;
                        CalculatePrice();
                    }
                })
                .DisposeWith(SubscriptionDisposables);
            // Items was just created and is empty, so the page starts busy.
            MainContentState.IsBusy = Items?.Any() != true;
        }

        public MvxThreadSafeObservableCollection<PaymentItemViewModel> Items { get; }
        [Reactive] public RegionItem[]? FavoriteRegions { get; set; }
        [Reactive] public PaymentItemViewModel? SelectedTariff { get; private set; }
        public ICommand PayCommand { get; }
        public ICommand SetRegionCommand { get; }
        public ICommand ShowInfoCommand { get; }
        public ICommand CalculatePriceCommand { get; }
        public ICommand ProlongTariffCommand { get; }
        [Reactive] public string TariffTitle { get; set; }
        [Reactive] public string TariffPrice { get; set; }
        [Reactive] public string ButtonText { get; set; }
        [Reactive] public ToggleControlViewModel? TariffPeriods { get; set; }
        [Reactive] public bool IsLoading { get; private set; }
        [Reactive] public PostponeRegionItemViewModel? Region { get; private set; }
        [Reactive] public string? SubTitle { get; private set; }
        [Reactive] public bool IsSuggestProlongTariffVisible { get; set; }
        [Reactive] public bool IsProlongTariff { get; set; }
        [Reactive] public bool IsNeedRegionChange { get; set; }
        [Reactive] public bool IsFavoritesVisible { get; set; }
        [Reactive] public string? ChangeRegionAmount { get; set; }
        [Reactive] public string? TariffAlmostEndDescription { get; set; }

        public override void Prepare(PostponedPublicationChoosePageNavigationParameter parameter)
        {
            _regions = parameter.Regions;
            // This call is not awaited, so Prepare returns at once and the region and price fields
            // fill in later. Any CalculatePrice run before InitAsync finishes works from fields
            // that are still unset.
            InitAsync().FireAndForget();
        }

        private async Task InitAsync()
        {
            SubTitle = $"на {14} дней";
            var visibility = await _dorviraPrePublishManager.GetConfiguratorInfoAsync();
            TariffAlmostEndDescription =
                $"«Авито до публикации» работает только с\u00A0тарифом\u00A0— продлите его, чтобы не\u00A0потерять {visibility?.LostAdpDays}\u00A0дней услуги";
            IsProlongTariff = visibility?.TariffBannerState == TariffBannerState.ShowBuyBanner;
            IsSuggestProlongTariffVisible = visibility?.TariffBannerState == TariffBannerState.ShowProlongBanner;
            // The final value is true when the banner state is either the prolong state or the buy
            // state; only the prolong state also shows the suggestion banner.
            IsProlongTariff = IsSuggestProlongTariffVisible ||
                              visibility?.TariffBannerState == TariffBannerState.ShowBuyBanner;
            _regionId = _settingsService.UserInfo?.RegionId;
            _userProfile = await _accountManager.GetMyProfileAsync();
            _tariffId = _userProfile?.UserTarif?.Id ?? _settingsService?.UserInfo?.TariffId ?? 0;

            if (visibility?.FavouriteRegionsIds != null)
            {
                // Favourites are matched on DorviraId in the order the server lists them; an id
                // with no matching region yields a default entry from FirstOrDefault.
                FavoriteRegions = visibility.FavouriteRegionsIds
                    .Select(regionId => _regions.Select(a => a).FirstOrDefault(b => b.DorviraId == regionId))
                    .VerifyToArray();
            }

            Region = new PostponeRegionItemViewModel(SelectRegionAsync, _dictionaryManager.Radius.Data);
            Region.SetItems(_regions);
            // The home region is looked up by Id, while favourites and SetRegionAsync match on
            // DorviraId. If no region has this Id, Value stays null and the favourites list is shown
            // instead.
            Region.Value = _regions
                .Where(a => a.Id == _regionId)
                .Select(item => item.Name)
                .FirstOrDefault();
            Region.SelectedRegions = _regions
                .Where(a => a.Id == _regionId)
                .VerifyToArray();
            // Reads the home region's price. If the user has no region id, or the id is not in the
            // list, nothing matches and FirstOrDefault returns the default value.
            _selectedRegionPrice = _regions
                .Where(a => a.Id == _regionId)
                .Select(item => item.Price)
                .FirstOrDefault();
            Region.Price = _selectedRegionPrice.ToPrice(false, SignOptions.None, true);
            IsFavoritesVisible = Region.Value == null;
            // The Ids of the selected regions, not their DorviraIds, are sent with the pre-publish
            // list request.
            var activeFilteredRegions = Region.SelectedRegions?.Select(item => item.Id).VerifyToArray();
            var prePublish =
                await _servicesManager.GetPrePublishListAsync(id: activeFilteredRegions);
            _dorviraPrePublish = prePublish;
            // Picks the first offer whose duration is TwoWeeks or Months and whose first region id
            // is AllRussia. Its duration value and text go into the purchase, and the next
            // statement repeats the same match to read its price.
            _dorviraPrePublishItem = _dorviraPrePublish
                ?.Select(item => item)
                .FirstOrDefault(a => a.DurationValue is TwoWeeks or Months &&
                                     a.RegionsIds?.FirstOrDefault() == AllRussia);
            _prePublishAllRussiaPrice = _dorviraPrePublish
                ?.Select(item => item)
                .FirstOrDefault(a => a.DurationValue is TwoWeeks or Months &&
                                     a.RegionsIds?.FirstOrDefault() == AllRussia)?.Price;

            // Worked example: an all-regions price of 500 and a home-region price of 200 give "+ "
            // followed by 300 in price format. If either price is null, the lifted int?
            // subtraction is null.
            ChangeRegionAmount = "+ " + (_prePublishAllRussiaPrice - _selectedRegionPrice).ToPrice(false, SignOptions.None, true);

            // Skip(1) ignores the value emitted on subscribe, so only later toggles count. The
            // change then passes through ThrottleMs before CalculatePrice runs.
            this
                .WhenAnyValue(o => o.IsNeedRegionChange)
                .Skip(1)
                .ThrottleMs()
                .ToSignal()
                .InvokeCommand(this.CreateCommandFromAction(CalculatePrice))
                .DisposeWith(SubscriptionDisposables);

            // The same pattern applies to the tariff toggle, so switching prolongation on or off
            // adds or drops the tariff price in the button total.
            this
                .WhenAnyValue(o => o.IsProlongTariff)
                .Skip(1)
                .ThrottleMs()
                .ToSignal()
                .InvokeCommand(this.CreateCommandFromAction(CalculatePrice))
                .DisposeWith(SubscriptionDisposables);
        }

        private async Task InitializeDataAsync()
        {
            try
            {
                // IsLoading is reset in the finally block, so a failing request still ends the
                // loading state.
                IsLoading = true;

                var response = await _accountManager.GetNewTariffsAsync();
                _tariffsData = response;
                TariffTitle = "Тариф Galralio";
                // This runs before any items exist, so TariffPrice takes whatever SelectedTariff
                // holds at this moment.
                CalculatePrice();
                // TariffPeriods is still null on this first call, so neither period filter matches
                // and no items are added. The real list is built by ChangeData once the toggle
                // exists.
                LoadItems();
                // One-month tariff ids open the toggle on 30 days. Any other id, including 0 for
                // no tariff, opens it on 90 days.
                var isMonthly = _tariffId switch
                {
                    (int)TariffTypeEnum.StartOneMonth or (int)TariffTypeEnum.ComfortOneMonth
                        or (int)TariffTypeEnum.BusinessOneMonth => true,
                    _ => false
                };

                _tariffPeriods = new[]
                {
                    new AdditionalInfoSelectableItemViewModel(new ChipsInfoDto
                    {
                        DisplayName = "30 дней"
                    }),
                    new AdditionalInfoSelectableItemViewModel(new ChipsInfoDto
                    {
                        DisplayName = "90 дней",
                        Description = $"выгода до {_tariffsData?.ThreeMonthsMaxPercentDiscount}%"
                    })
                };

                if (_tariffPeriods.Length == 0)
                {
                    return;
                }

                // Index 0 is the 30-day chip and index 1 the 90-day chip, matching the
                // SelectedIndex checks in LoadItems.
                var selectedPeriod = _tariffPeriods[isMonthly ? 0 : 1];

                TariffPeriods = new ToggleControlViewModel<AdditionalInfoSelectableItemViewModel>(string.Empty,
                    _tariffPeriods, selectedPeriod);

                // This is the first LoadItems call that actually adds items, filtered by the
                // initially selected period.
                ChangeData();

                // Skip(1) drops the value emitted on subscribe, because ChangeData has just run.
                // Later toggles reload the items for the newly chosen period.
                TariffPeriods.WhenAnyValue(o => o.SelectedItem)
                    .Skip(1)
                    .Subscribe(_ => { ChangeData(); })
                    .DisposeWith(SubscriptionDisposables);
            }
            finally
            {
                IsLoading = false;
            }
        }

        private void LoadItems()
        {
            if (_tariffsData == null)
            {
                return;
            }

            // Collects the items that match the current period, whether reused or new, so that
            // every other item can be removed afterwards.
            var newItems = new List<PaymentItemViewModel>();

            foreach (var group in _tariffsData.TariffGroups)
            {
                if (group.Tariffs == null)
                {
                    continue;
                }

                foreach (var item in group.Tariffs)
                {
                    // SelectedIndex 0 keeps only one-month types and SelectedIndex 1 only
                    // three-month types. Without a toggle both tests fail and the tariff is
                    // skipped.
                    if ((TariffPeriods?.SelectedIndex == 0 &&
                         item.Type is
                             (TariffTypeEnum.StartOneMonth or TariffTypeEnum.ComfortOneMonth
                             or TariffTypeEnum.BusinessOneMonth)) ||
                        (TariffPeriods?.SelectedIndex == 1 &&
                         item.Type is (TariffTypeEnum.StartThreeMonth or TariffTypeEnum.ComfortThreeMonth
                             or TariffTypeEnum.BusinessThreeMonth)))
                    {
                        var group1 = item.Type.GetTariffGroup();

                        // Items are matched by tariff id and updated in place, so an existing view
                        // model instance is kept when the same tariff is loaded again.
                        var exists = Items.FirstOrDefault(i => i.ItemId == item.Id);

                        if (exists != null)
                        {
                            exists.Item.Name = item.Name;
                            exists.Item.Description = group.Description;
                            exists.Price = item.Price;
                            exists.Group = group1;
                            exists.TariffType = item.Type;
                        }
                        else
                        {
                            var paymentItemViewModel = new PaymentItemViewModel(
                                model: new SubscriptionDto
                                {
                                    Name = item.Name,
                                    Description = group.Description
                                },
                                price: item.Price,
                                discount: null,
                                isDiscountVisible: false,
                                itemId: item.Id,
                                group: group1,
                                tariffType: item.Type)!;
                            Items.Add(paymentItemViewModel);
                        }

                        // For a new item, Items.Last() is the one just added, since Add appends to
                        // the end.
                        newItems.Add(exists ?? Items.Last());
                    }
                }
            }

            // Removes items that failed the filter. For example, switching from 30 to 90 days
            // drops all one-month items, because they never reach newItems.
            var toRemoveItems = Items.Except(newItems).ToList();
            Items.RemoveItems(toRemoveItems);

            foreach (var item in Items)
            {
                item.CanDeselect = false;
            }

            // On a period switch a previous selection exists, so the item of the same group in the
            // new period is chosen; a group's one-month tariff is replaced by that group's
            // three-month tariff. Otherwise the current tariff id picks the item, or the first
            // item when the id is 0.
            if (SelectedTariff != null)
            {
                SelectedTariff = Items.FirstOrDefault(a => a.Group == _selectedGroup);
            }
            else
            {
                SelectedTariff = _tariffId == 0
                    ? Items.FirstOrDefault()
                    : Items.FirstOrDefault(a => a.ItemId == _tariffId);
                _selectedGroup = SelectedTariff?.Group;
            }

            // Records a user pick as SelectedTariff and remembers its group for the next period
            // switch. The cast treats the value emitted by SelectCommand as the item itself.
            Items
                .AsObservableChangeSet()
                .MergeMany(a => a.SelectCommand)
                .Throttle(TimeSpan.FromMilliseconds(50))
                .ObserveOn(RxApp.MainThreadScheduler)
                .Where(a => a != null)
                .Subscribe(selected =>
                {
                    if (!Equals(SelectedTariff, selected))
                    {
                        SelectedTariff = (PaymentItemViewModel)selected!;
                        _selectedGroup = SelectedTariff.Group;
                    }
                })
                .DisposeWith(SubscriptionDisposables);
        }

        private async Task PayCommandAsync()
        {
            // Network access is checked first. Without it, the current toast is closed before the
            // error toast is shown, so only the error remains visible.
            var netStatus = await _networkService.CheckAvailableNetworkAccess();

            if (!netStatus)
            {
                await _dialogsService.CloseCurrentToastAsync();

                _dialogsService.Toast("Проблемы с сетью", backgroundColor: CoreColors.TextDanger);
            }
            else if (Region.SelectedRegions?.Length == 0)
            {
                // An empty region selection stops the payment and shows this error on the region
                // field instead.
                Region.CommonErrorMessage = "Заполните поле";
            }
            else
            {
                var ids = Region.SelectedRegions?
                    .Select(a => a.Id)
                    .VerifyToArray();

                // regionId is taken before AllRussia is appended, so it is the first chosen region
                // id, or null when there are no ids.
                var regionId = ids?.FirstOrDefault();

                if (IsNeedRegionChange)
                {
                    // Example: ids [12] become [12, AllRussia] when the all-regions option is on.
                    ids = ids.Append(AllRussia);
                }

                var regionPrice = _selectedRegionPrice;

                var adp = _dorviraPrePublishItem?.DurationValue;

                ClickstreamProvider.Instance.Send(new LorvitraDelayApplyV1(periodType: _dorviraPrePublishItem?.DurationText));

                // Completing the earlier source with null makes any payment still waiting on it
                // stop at its null check.
                _makePaymentTcs?.TrySetResult(null);
                _makePaymentTcs = new TaskCompletionSource<PurchaseResult>();

                // With prolongation, the tariff DTO is looked up again in the selected group by
                // the selected item's id and bought together with the service. Otherwise data is
                // null and only the pre-publish service is bought.
                if (IsProlongTariff)
                {
                    var tariff = _tariffsData
                        ?.TariffGroups
                        .FirstOrDefault(a => a.Group == _selectedGroup)
                        ?.Tariffs
                        ?.FirstOrDefault(item => item.Id == SelectedTariff?.ItemId);

                    if (tariff == null)
                    {
                        return;
                    }

                    // DisposeWith ties the wrapper's lifetime to this page's subscriptions.
                    var viewModel = new NewTariffItemViewModel(tariff).DisposeWith(SubscriptionDisposables);

                    await _buyServiceActions.BuyAsync(new PurchaseTariffNavigationParameter(regionPrice,
                        viewModel,
                        _makePaymentTcs,
                        ids,
                        regionId,
                        adp,
                        _dorviraPrePublishItem?.DurationText));

                    // Suspends until the purchase flow completes the source. A null result means
                    // there is no outcome to act on, so the method returns.
                    var makePaymentResult = await _makePaymentTcs.Task;

                    if (makePaymentResult == null)
                    {
                        return;
                    }

                    if (makePaymentResult is { WasSuccessfullyPaid: true })
                    {
                        // On success, pages up to NewTariffsPageViewModel are removed through the
                        // predicate before the current tariff page is shown.
                        await NavigationManager.RemoveBetweenCurrentAndRootAsync(this,
                            model => model is NewTariffsPageViewModel);

                        await NavigationManager.ShowCurrentTariffPageAsync();
                    }

                    return;
                }

                await _buyServiceActions.BuyAsync(new PurchaseTariffNavigationParameter(regionPrice,
                    data: null,
                    _makePaymentTcs,
                    ids,
                    regionId,
                    adp,
                    _dorviraPrePublishItem?.DurationText));

                var paymentResult = await _makePaymentTcs.Task;

                if (paymentResult == null)
                {
                    return;
                }

                if (paymentResult is { WasSuccessfullyPaid: true })
                {
                    await NavigationManager.RemoveBetweenCurrentAndRootAsync(this,
                        model => model is NewTariffsPageViewModel);

                    await NavigationManager.ShowCurrentTariffPageAsync();
                }
            }
        }

        private void ProlongTariff()
        {
            IsProlongTariff = !IsProlongTariff;
        }

        private void NeedRegionChange()
        {
            IsNeedRegionChange = !IsNeedRegionChange;
        }

        private void CalculatePrice()
        {
            // Refreshes the difference label, the tariff price and the button total from the
            // shared fields. Callers invoke it after changes to the region, the selected tariff or
            // either toggle.
            ChangeRegionAmount = "+ " + (_prePublishAllRussiaPrice - _selectedRegionPrice).ToPrice(false, SignOptions.None, true);

            TariffPrice = SelectedTariff?.PriceStr;

            // Example: home region 200, all regions 500, tariff 1000. With both toggles off the
            // total is 200, with all regions on it is 500, and with prolongation also on it is
            // 1500. A null base price stays null after the addition.
            var price = IsNeedRegionChange ? _prePublishAllRussiaPrice : _selectedRegionPrice;

            var priceTotal = IsProlongTariff
                ? price + (SelectedTariff?.Price ?? 0)
                : price;

            ButtonText = "Перейти к оплате " + priceTotal.ToPrice(false, SignOptions.None, true);
        }

        private void ChangeData()
        {
            // Guards against calls made before InitializeDataAsync has built the period toggle.
            if (TariffPeriods == null)
            {
                return;
            }

            LoadItems();
        }

        /// <summary>
        /// Called with a favourite region's DorviraId. It replaces the selection, clears any
        /// "Заполните поле" error, and hides the favourites.
        /// </summary>
        private void SetRegionAsync(int regionId)
        {
            IsFavoritesVisible = false;
            var selectedRegion = _regions.Where(a => a.DorviraId == regionId).VerifyToArray();
            Region!.CommonErrorMessage = string.Empty;
            Region!.SetSelectedItems(selectedRegion);
            // The new price comes from the first matching region; with no match, FirstOrDefault
            // gives the default value.
            _selectedRegionPrice = selectedRegion
                .Select(item => item.Price)
                .FirstOrDefault();
            Region.Price = _selectedRegionPrice.ToPrice(false, SignOptions.None, true);

            CalculatePrice();
        }

        private async Task SelectRegionAsync()
        {
            // The current selection is passed to the region page as selectedRegionIds, along with
            // the radius and excluded regions.
            var regionList = Region!.SelectedRegions.VerifyToIdsArray();

            var parameters = new SelectRegionPageViewModelNavigationParameter(
                selectedRegionIds: regionList,
                selectedCityIds: null,
                radius: Region.Radius?.Id,
                needRequestForConfirm: false,
                excludedRegions: Region.ExcludedRegions,
                false,
                false,
                null,
                null,
                null,
                2);

            var navigationResult =
                await NavigationManager.NavigateAsync<PostponedRegionPageViewModel, SelectRegionPageViewModelNavigationParameter,
                    SelectRegionPageViewModelNavigationResult>(parameters);

            // A null result means the region page closed without a choice, so the selection and
            // price are left unchanged.
            if (navigationResult == null)
            {
                return;
            }

            Region!.CommonErrorMessage = string.Empty;
            Region!.SetSelectedItems(navigationResult.SelectedRegions.VerifyToArray());
            // When several regions are chosen, only the first one's price is used.
            _selectedRegionPrice = Region.SelectedRegions?
                .Select(item => item.Price)
                .FirstOrDefault();
            Region.Price = _selectedRegionPrice.ToPrice(false, SignOptions.None, true);

            CalculatePrice();
        }

        private void ShowInfo()
        {
            var nav = new InfoPageNavigationParameter(
                new ChipsInfoDto
                {
                    DisplayName = "Возможность менять регион",
                    Description = "Сможете переключаться между регионами сколько захотите, без\u00A0ограничений.",
                },
                HTextAlignment.Center);
            // The call is not awaited, so the command returns as soon as the backdrop page has
            // been requested.
            NavigationManager.ShowInfoBackdropPageAsync(nav);
        }
    }
}
