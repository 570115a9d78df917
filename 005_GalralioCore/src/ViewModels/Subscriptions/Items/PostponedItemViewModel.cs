/*
 * Drives a screen for buying a postponed-publication offer, optionally bundled with a tariff. The
 * constructor resolves managers from the container and builds the commands, then Prepare copies
 * the navigation parameter and starts InitAsync without awaiting it. InitAsync sets up the region
 * picker from the user's saved region and loads the profile and current tariff. SetPeriods and
 * InitDataAsync then fetch the offers and split them into an all-region list and a regional list.
 * Changes to the period toggle, to IsNeedRegionChange, to the tariff and to the regions feed into
 * ChangeData, which picks the offer at the toggle's index and recomputes FullPrice, Days and the
 * buy button. BuyAsync and ConfigurePayment read that chosen offer and the selected region ids.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Account;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Managers.Services;
using Galralio.Core.Models.Dto;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.Dto.PostponedPublication;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Models.RestResponses.Common;
using Galralio.Core.Models.RestResponses.Services;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base.Items;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Controls;
using Galralio.Core.ViewModels.PostponedPublication;
using Galralio.Core.ViewModels.PostponedPublication.Items;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Core.ViewModels.Tariffs.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;

namespace Galralio.Core.ViewModels.Subscriptions.Items
{
    public class PostponedItemViewModel : BaseItemViewModel
    {
        /// <summary>
        /// Region id that marks an offer as covering every region when it is the first entry of
        /// RegionsIds; it is also appended to the purchase region list when IsNeedRegionChange is
        /// set.
        /// </summary>
        private const int AllRussia = -1;
        /// <summary>
        /// Day count shown in the duration label when no region is selected, and the length that
        /// the remaining tariff days are compared against in InitDataAsync.
        /// </summary>
        private const int TwoWeeksDays = 14;
        /// <summary>
        /// Offer DurationValue for which ConfigurePayment leaves out the "На " prefix of the
        /// description.
        /// </summary>
        private const int UpToEndTariff = 4;

        private readonly IAccountManager _accountManager;
        private readonly ISettingsService _settingsService;
        private readonly IDictionaryManager _dictionaryManager;
        private readonly IServicesManager _servicesManager;
        private readonly BuyTariffsActions _buyServiceActions;

        /// <summary>
        /// Raw offer list from the most recent GetPrePublishListAsync call; SetPeriods and every
        /// InitDataAsync overwrite it.
        /// </summary>
        private DorviraPrePublishModel[] _dorviraPrePublish;
        /// <summary>
        /// Offers whose first region id is not AllRussia; when none exist, this falls back to the
        /// all-region list so ChangeData still has something to index.
        /// </summary>
        private DorviraPrePublishModel[] _dorviraPrePublishItems;
        private DorviraPrePublishModel[] _dorviraPrePublishAllRussiaItems;
        private DorviraPrePublishModel _firstConnectDorviraPrePublish;
        /// <summary>
        /// Offer picked by the last ChangeData; ConfigurePayment, BuyAsync and SelectRegionAsync
        /// read it, and it stays null until ChangeData has run with a period toggle in place.
        /// </summary>
        private DorviraPrePublishModel _dorviraPrePublishItem;

        private int? _regionId;
        private RegionItem[] _regions;
        private NewTariffModel _selectedTariff;
        private MyProfileDto _userProfile;

        /// <summary>
        /// Tariff id from the navigation parameter, 0 when absent; 0 also makes isRegionExist true
        /// in the offer requests.
        /// </summary>
        private int _tariffId;
        private int[] _regionsId;

        private bool _isUpsale;

        /// <summary>
        /// Commands are built before Prepare so they exist when InitAsync, which Prepare starts
        /// without awaiting, invokes TariffClearCommand.
        /// </summary>
        public PostponedItemViewModel(PostponedPublicationNewPageNavigationParameter parameter)
        {
            _accountManager = BaseCompositionRoot.Container.Resolve<IAccountManager>();
            _settingsService = BaseCompositionRoot.Container.Resolve<ISettingsService>();
            _dictionaryManager = BaseCompositionRoot.Container.Resolve<IDictionaryManager>();
            _servicesManager = BaseCompositionRoot.Container.Resolve<IServicesManager>();
            _buyServiceActions = BaseCompositionRoot.Container.Resolve<BuyTariffsActions>();

            TariffTapCommand = this.CreateCommandFromTask(TariffTapAsync);
            TariffClearCommand = this.CreateCommandFromAction(TariffClear);
            BuyCommand = this.CreateCommandFromTask<bool>(BuyAsync);

            Prepare(parameter);

            // WhenAnyValue emits the current value on subscribe, so ChangeData runs once right
            // away; it returns early while the period toggle has not been built yet.
            this.WhenAnyValue(a => a.IsNeedRegionChange)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(isNeedRegionChange =>
                {
                    // Before SetPeriods creates the toggle there is nothing to rebuild; SetPeriods
                    // reads IsNeedRegionChange itself when it builds the first toggle.
                    if (PostponedPeriods != null)
                    {
                        RebuildPeriods(isNeedRegionChange);
                    }

                    ChangeData();
                })
                .DisposeWith(SubscriptionDisposables);
        }

        /// <summary>
        /// Replaces the period toggle with the durations of the list that matches
        /// isNeedRegionChange, so the toggle's indexes line up with the list ChangeData later
        /// indexes. Each call adds one more subscription to SubscriptionDisposables.
        /// </summary>
        private void RebuildPeriods(bool isNeedRegionChange)
        {
            var source = isNeedRegionChange ? _dorviraPrePublishAllRussiaItems : _dorviraPrePublishItems;
            // A missing list leaves the previous toggle and its subscription in place.
            if (source == null)
            {
                return;
            }

            var items = source.Select(item => item.DurationText).VerifyToArray();
            // With three durations A, B and C, B is preselected; with one or two durations the
            // first is preselected, and with none startDate is null.
            var startDate = items.Count() > 2 ? items.Skip(1).FirstOrDefault() : items.FirstOrDefault();
            PostponedPeriods = new ToggleControlViewModel<string>(string.Empty, items, startDate);
            // Skip(1) ignores the value WhenAnyValue emits on subscribe, because the price is
            // computed by InitDataAsync at first and by the caller of a rebuild after it.
            PostponedPeriods.WhenAnyValue(o => o.SelectedItem)
                .Skip(1)
                .Subscribe(_ =>
                {
                    ChangeData();
                })
                .DisposeWith(SubscriptionDisposables);
        }

        public ICommand TariffTapCommand { get; }

        public ICommand TariffClearCommand { get; }

        public ReactiveUI.ReactiveCommand<bool, System.Reactive.Unit> BuyCommand { get; }

        [Reactive]
        public PostponeRegionItemViewModel Region { get; private set; }

        [Reactive]
        public string TariffDescription { get; set; }

        [Reactive]
        public string TariffName { get; private set; }

        public int? FullPrice { get; set; }

        [Reactive]
        public string Price { get; set; }

        [Reactive]
        public string DurationText { get; set; }

        [Reactive]
        public bool IsFirstConnect { get; set; }

        [Reactive]
        public bool IsChooseTariff { get; set; }

        [Reactive]
        public bool IsPopupBuyVisible { get; set; }

        [Reactive]
        public bool IsRegionInfoVisible { get; set; }

        [Reactive]
        public bool IsConfigureTariffVisible { get; set; }

        [Reactive]
        public bool IsNeedRegionChange { get; set; }

        [Reactive]
        public bool IsBuyTariff { get; set; }

        [Reactive]
        public bool IsOneDayTariffDescription { get; set; }

        [Reactive]
        public string TariffError { get; set; }

        [Reactive]
        public ToggleControlViewModel PostponedPeriods { get; set; }

        [Reactive]
        public string ButtonText { get; private set; }

        [Reactive]
        public Color ButtonColor { get; private set; }

        [Reactive]
        public Color ButtonTextColor { get; private set; }

        [Reactive]
        public bool IsBuyEnable { get; private set; }

        public PostponedModel PostponedModel { get; set; }

        public int? Days { get; set; }

        /// <summary>
        /// Called from the constructor; it stores the parameter values and returns before any data
        /// has loaded, because InitAsync is not awaited.
        /// </summary>
        public void Prepare(PostponedPublicationNewPageNavigationParameter parameter)
        {
            _regions = parameter.Regions;

            _tariffId = parameter.TariffId ?? 0;
            _isUpsale = parameter.IsUpsale;

            IsConfigureTariffVisible = parameter.IsConfigureTariffVisible;
            IsChooseTariff = parameter.IsChooseTariff;
            IsPopupBuyVisible = parameter.IsPopupBuyVisible;

            InitAsync().FireAndForget(false);
        }

        /// <summary>
        /// The order matters: the region picker and the tariff must be set before the offers are
        /// fetched, and SetPeriods must build the toggle before InitDataAsync calls ChangeData.
        /// </summary>
        private async Task InitAsync()
        {
            // When UserInfo is null, _regionId is null, no region matches, Region.Value becomes
            // null and SelectedRegions ends up with no entries.
            _regionId = _settingsService.UserInfo?.RegionId;
            Region = new PostponeRegionItemViewModel(SelectRegionAsync, _dictionaryManager.Radius.Data);
            Region.SetItems(_regions);
            Region.Value = _regions
                .Where(a => a.Id == _regionId)
                .Select(item => item.Name)
                .FirstOrDefault();
            Region.SelectedRegions = _regions.Where(a => a.Id == _regionId).VerifyToArray();
            _userProfile = await _accountManager.GetMyProfileAsync();
            // A profile tariff id of 0 clears the selection through the command, which also runs
            // InitDataAsync. A null profile compares as not equal to 0, so GetNewTariffAsync is
            // called with null.
            if (_userProfile?.UserTarif?.Id == 0)
            {
                TariffClearCommand.InvokeCommand();
            }
            else
            {
                _selectedTariff = await _accountManager.GetNewTariffAsync(_userProfile?.UserTarif?.Id);
            }

            // The tariff name is only shown when a tariff was actually loaded.
            if (_selectedTariff != null)
            {
                UpdateText();
            }

            _regionsId = Region.SelectedRegions?
                .Select(item => item.Id)
                .VerifyToArray();
            // ChangeData returns early until PostponedPeriods exists, so SetPeriods has to
            // complete before InitDataAsync.
            await SetPeriods();
            await InitDataAsync();
        }

        private async Task SetPeriods()
        {
            // isRegionExist is true only when no tariff id came with the parameter. The tariff id
            // is sent for an upsale or when the profile tariff id is 0 or 43, and null is sent
            // otherwise.
            var isRegionExist = _tariffId == 0;
            var tariffId = _isUpsale || _userProfile?.UserTarif?.Id == 0 || _userProfile?.UserTarif?.Id == 43
                ? _tariffId
                : null as int?;
            _dorviraPrePublish = await _servicesManager.GetPrePublishListAsync(tariffId, isRegionExist, _regionsId);
            if (_dorviraPrePublish != null)
            {
                _dorviraPrePublishAllRussiaItems = _dorviraPrePublish
                                                     .Where(a => a.RegionsIds?.FirstOrDefault() == AllRussia)
                                                     .Select(item => item)
                                                     .VerifyToArray();
                _dorviraPrePublishItems = _dorviraPrePublish
                                            .Where(a => a.RegionsIds?.FirstOrDefault() != AllRussia)
                                            .Select(item => item)
                                            .VerifyToArray();
                if (_dorviraPrePublishItems?.Length == 0)
                {
                    _dorviraPrePublishItems = _dorviraPrePublishAllRussiaItems;
                }

                // Builds the first toggle from the partitions above, using the flag's current
                // value.
                RebuildPeriods(IsNeedRegionChange);
            }
        }

        /// <summary>
        /// Re-fetches the offers for the current region ids and recomputes the price. It runs at
        /// the end of InitAsync, after TariffClear and after each region selection. It does not
        /// rebuild the toggle, so the existing durations stay while the index is applied to the
        /// refreshed lists.
        /// </summary>
        private async Task InitDataAsync()
        {
            // Days left on the last tariff in the loaded profile; used only when no region is
            // selected.
            var remainingDays = _userProfile.GetLastTariffDaysLeft();

            // Falls back to the saved user region when the picker produced no id array at all.
            if (_regionsId == null && _regionId != null)
            {
                _regionsId = new[]
                {
                    _regionId.Value
                };
            }

            // Only an empty selection enters here; a null SelectedRegions compares as not equal to
            // 0 and skips the placeholder labels.
            if (Region.SelectedRegions?.Length == 0)
            {
                Price = "Подключить";
                DurationText = $"{"На"} {TwoWeeksDays} {"дней"}";

                if (_settingsService.IsFreeTariff())
                {
                    IsBuyTariff = false;
                    IsOneDayTariffDescription = true;
                }
                else if (remainingDays == 1)
                {
                    IsOneDayTariffDescription = true;
                }
                else
                {
                    // Example: with 5 days left, carryOver is 9 and the text says the tariff ends
                    // in 5 days while 9 days of the service may go unused. With 14 or more days
                    // left no text is set, and the negative carryOver is never shown.
                    var carryOver = TwoWeeksDays - remainingDays;
                    if (remainingDays < TwoWeeksDays)
                    {
                        IsBuyTariff = true;
                        TariffDescription = $"{"Услуга действует только при подключенном тарифе."} " +
                                            $"{"Ваш тариф заканчивается через"} {remainingDays}\u00A0{remainingDays.ToDeclension(DeclensionsEnum.Days)}. " +
                                            $"{carryOver} {carryOver.ToDeclension(DeclensionsEnum.Days)} {"услуги могут истечь впустую. Хотите подключить тариф?"}";
                    }
                }
            }

            var isRegionExist = _tariffId == 0;
            var tariffId = _isUpsale || _userProfile?.UserTarif?.Id == 0 || _userProfile?.UserTarif?.Id == 43
                ? _tariffId
                : null as int?;
            _dorviraPrePublish = await _servicesManager.GetPrePublishListAsync(tariffId, isRegionExist, _regionsId);
            // Unlike SetPeriods, an empty response is skipped too, which keeps the previous
            // partitions and the last computed price.
            if (_dorviraPrePublish != null && _dorviraPrePublish.Length != 0)
            {
                _dorviraPrePublishAllRussiaItems = _dorviraPrePublish
                                                     .Where(a => a.RegionsIds?.FirstOrDefault() == AllRussia)
                                                     .Select(item => item)
                                                     .VerifyToArray();
                _dorviraPrePublishItems = _dorviraPrePublish
                                            .Where(a => a.RegionsIds?.FirstOrDefault() != AllRussia)
                                            .Select(item => item)
                                            .VerifyToArray();
                if (_dorviraPrePublishItems?.Length == 0)
                {
                    _dorviraPrePublishItems = _dorviraPrePublishAllRussiaItems;
                }

                // _firstConnectDorviraPrePublish is assigned nowhere in this class, so this reflects
                // only whatever value it already holds.
                IsFirstConnect = _firstConnectDorviraPrePublish != null;

                ChangeData();
            }
        }

        /// <summary>
        /// Example: an offer price of 300 plus a tariff priced 500 with IsChooseTariff set gives
        /// FullPrice 800. If no offer is found, price is null and the sum, and FullPrice with it,
        /// is null.
        /// </summary>
        private void ChangeData()
        {
            if (PostponedPeriods == null)
            {
                return;
            }

            // SelectedIndex points into the toggle items that RebuildPeriods built from the list
            // matching the same flag.
            _dorviraPrePublishItem = IsNeedRegionChange
                                       ? _dorviraPrePublishAllRussiaItems?[PostponedPeriods.SelectedIndex]
                                       : _dorviraPrePublishItems?[PostponedPeriods.SelectedIndex];
            var price = _dorviraPrePublishItem?.Price;
            // The tariff price counts only when the screen offers a tariff choice; otherwise the
            // total is the offer price alone.
            var tariffPrice = IsChooseTariff ? _selectedTariff?.Price ?? 0 : 0;
            var fullPrice = price + tariffPrice;
            FullPrice = fullPrice;
            Days = _dorviraPrePublishItem?.Days;
            // The priced label and the enabled buy button require at least one selected region;
            // otherwise a plain label and a disabled state are shown.
            if (Region.SelectedRegions != null && Region.SelectedRegions.Length > 0)
            {
                ButtonText = $"{"Добавить за"} {FullPrice.ToPrice(false)}";
                ButtonColor = CoreColors.BackgroundColor5;
                ButtonTextColor = CoreColors.TariffTextColor;
                IsBuyEnable = true;
                IsRegionInfoVisible = true;
            }
            else
            {
                ButtonText = $"{"Добавить"}";
                ButtonColor = CoreColors.BackgroundColor8;
                ButtonTextColor = CoreColors.TextColor5;
                IsBuyEnable = false;
                IsRegionInfoVisible = false;
            }
        }

        /// <summary>
        /// Opens the tariff picker with the current tariff; a null response keeps the previous
        /// choice.
        /// </summary>
        private async Task TariffTapAsync()
        {
            TariffError = string.Empty;
            var response = await NavigationManager.NavigateAsync<PostponedPublicationTariffPageViewModel, SelectTariffPageViewModelNavigationParameter, SelectTariffPageViewModelNavigationResult>(new SelectTariffPageViewModelNavigationParameter(_selectedTariff));
            if (response != null)
            {
                _selectedTariff = response.SelectedTariff;
            }

            // Clearing only empties the name here; the price keeps whatever tariff amount was last
            // added into FullPrice.
            if (_selectedTariff == null)
            {
                TariffName = string.Empty;
            }
            else
            {
                UpdateText();
                ChangeData();
            }
        }

        /// <summary>
        /// Duration is parsed as a TimeSpan, and a failed parse leaves zero days, which gives an
        /// empty name. For example, "30.00:00:00" yields "Name, 30 дней - price".
        /// </summary>
        private void UpdateText()
        {
            TimeSpan.TryParse(_selectedTariff?.Duration, out var timeSpan);
            TariffName = timeSpan.Days != 0
                             ? string.Format($"{{0}}, {{1}} {{2}} - {_selectedTariff?.Price.ToPrice()}", _selectedTariff?.Name, timeSpan.Days, "дней")
                             : string.Empty;
        }

        /// <summary>
        /// Resets the tariff and refreshes the offers; ChangeData then adds 0 for the tariff
        /// because _selectedTariff is null.
        /// </summary>
        private void TariffClear()
        {
            TariffName = string.Empty;
            _selectedTariff = null;
            InitDataAsync().FireAndForget(false);
        }

        /// <summary>
        /// Builds PostponedModel from the current choice without buying, using the same region
        /// check and region id handling as BuyAsync.
        /// </summary>
        public void ConfigurePayment()
        {
            if (Region.SelectedRegions?.Length == 0)
            {
                Region.CommonErrorMessage = $"{"Заполните поле"}";
                return;
            }

            var regionIds = Region.SelectedRegions?
                .Select(a => a.Id)
                .VerifyToArray();
            // Taken before AllRussia is appended, so it is the first region the user actually
            // selected.
            var selectedRegionId = regionIds?.FirstOrDefault();
            if (IsNeedRegionChange)
            {
                regionIds = regionIds.Append(AllRussia);
            }

            var duration = _dorviraPrePublishItem?.DurationValue;
            var title = IsNeedRegionChange ? "со сменой региона" : "без смены региона";
            // Example: a DurationText of "7 дней" with the flag set gives the description "На 7
            // дней со сменой региона"; at UpToEndTariff the prefix is left out.
            var period = duration == UpToEndTariff ? string.Empty : "На ";
            PostponedModel = new PostponedModel()
            {
                RegionsIds = regionIds,
                SelectedRegionId = selectedRegionId,
                Duration = duration,
                DurationText = _dorviraPrePublishItem?.DurationText,
                Price = _dorviraPrePublishItem?.Price,
                RegionName = Region.SelectedRegions?.Select(a => a.Name).FirstOrDefault(),
                Description = period + _dorviraPrePublishItem?.DurationText + " " + title,
                IsNeedChangeRegion = IsNeedRegionChange,
            };
        }

        /// <summary>
        /// The first analytics event is sent before validation, so it is logged even when the
        /// region or tariff check stops the purchase.
        /// </summary>
        private async Task BuyAsync(bool isFirstConnect = false)
        {
            ClickstreamProvider.Instance.Send(new LorvitraTariffsAdditionalInfoPremoderationAccessAddV0(
                                                  Days?.ToLong(),
                                                  Region.SelectedRegions?.FirstOrDefault()?.Id
                                                                                           .ToLong()));

            if (Region.SelectedRegions?.Length == 0)
            {
                Region.CommonErrorMessage = $"{"Заполните поле"}";
                return;
            }

            var regionIds = Region.SelectedRegions?
                .Select(a => a.Id)
                .VerifyToArray();
            var selectedRegionId = regionIds?.FirstOrDefault();
            if (IsNeedRegionChange)
            {
                regionIds = regionIds.Append(AllRussia);
            }

            // A first-connect purchase takes its duration from the first-connect offer instead of
            // the offer chosen in the toggle.
            var duration = isFirstConnect ? _firstConnectDorviraPrePublish?.DurationValue : _dorviraPrePublishItem?.DurationValue;
            ClickstreamProvider.Instance.Send(
                new LorvitraDelayApplyV1(isFirstConnect ? "На 7 дней" : _dorviraPrePublishItem?.DurationText));
            // When a tariff is part of the purchase it must be chosen first. It is wrapped in an
            // item view model that is disposed together with this one.
            if (IsChooseTariff)
            {
                if (_selectedTariff == null)
                {
                    TariffError = $"{"Заполните поле"}";
                    return;
                }

                var item = new NewTariffItemViewModel(_selectedTariff).DisposeWith(SubscriptionDisposables);
                // FullPrice already includes the tariff price that ChangeData added while
                // IsChooseTariff was set.
                await _buyServiceActions.BuyAsync(new PurchaseTariffNavigationParameter(
                                                      FullPrice,
                                                      item,
                                                      null,
                                                      regionIds,
                                                      selectedRegionId,
                                                      duration,
                                                      _dorviraPrePublishItem?.DurationText));
            }
            else
            {
                await _buyServiceActions.BuyAsync(new PurchaseTariffNavigationParameter(
                                                      FullPrice,
                                                      null,
                                                      null,
                                                      regionIds,
                                                      selectedRegionId,
                                                      duration,
                                                      _dorviraPrePublishItem?.DurationText));
            }
        }

        /// <summary>
        /// Opens the region picker with the current regions, radius, exclusions and offer duration.
        /// On a result it stores the new regions and ids, logs the choice and reloads the offers
        /// through InitDataAsync; a null response changes nothing.
        /// </summary>
        private async Task SelectRegionAsync()
        {
            var response = await NavigationManager.NavigateAsync<PostponedRegionPageViewModel, SelectRegionPageViewModelNavigationParameter, SelectRegionPageViewModelNavigationResult>(
                               new SelectRegionPageViewModelNavigationParameter(Region.SelectedRegions.VerifyToIdsArray(),
                                                                                radius: Region.Radius?.Id,
                                                                                excludedRegions: Region.ExcludedRegions,
                                                                                postponedDuration: _dorviraPrePublishItem?.DurationValue));
            if (response != null)
            {
                Region.CommonErrorMessage = string.Empty;
                Region.SetSelectedItems(response.SelectedRegions.VerifyToArray(), true);
                _regionsId = Region.SelectedRegions?
                    .Select(item => item.Id)
                    .VerifyToArray();
                ClickstreamProvider.Instance.Send(
                    new LorvitraTariffsAdditionalInfoPremoderationAccessRegionV0(_dorviraPrePublishItem?.Days?.ToLong(),
                                                                            Region?.SelectedRegions?.FirstOrDefault()?.Id.ToLong()));
                await InitDataAsync();
            }
        }
    }
}
