/*
 * Shows the user's current tariff, any deferred tariffs, the auction block and the
 * postponed-publication block, and routes the page buttons to tariff selection, purchase and
 * auction screens. Each time the page appears, LoadTariffCommand runs LoadDataAsync. That method
 * fetches auction packages, the profile and the tariff list, fills the free-tariff description and
 * the region picker, then calls Prepare(tariffs, profile), which derives every visibility flag,
 * the Button0 wiring and the CurrentTariff item. Prepare stores the tariff group, the tariffs
 * response, the profile, the matched tariff model and _isTariffExist in fields, and the command
 * handlers read them later. The parameterless Prepare must run before loading, because it creates
 * Region, and InitRegionAsync does nothing while Region is null.
 */
using System.Reactive.Disposables;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Account;
using Galralio.Core.Managers.Auction;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Managers.Services;
using Galralio.Core.Managers.Tariffs;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Models.RestResponses.Common;
using Galralio.Core.Models.RestResponses.Services;
using Galralio.Core.Models.RestResponses.Tariffs;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Gateway;
using Galralio.Core.Services.Platform;
using Galralio.Core.Services.Platform.InAppPurchase;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.PostponedPublication;
using Galralio.Core.ViewModels.PostponedPublication.Items;
using Galralio.Core.ViewModels.Tariffs.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
namespace Galralio.Core.ViewModels.Tariffs
{
    public class CurrentTariffPageViewModel : BasePageViewModel
    {
        #region Constants

        /// <summary>
        /// Region-id value tested in _delayRegionsIds; when the profile's delay regions contain it,
        /// _isMultipleChangeRegion becomes true and is passed on to the region selection page.
        /// </summary>
        private const int AllRussia = -1;

        #endregion

        #region Dependencies

        private readonly IAccountManager _accountManager;
        private readonly ICommonGateway _commonGateway;
        private readonly IDialogsService _dialogsService;
        private readonly IDictionaryManager _dictionaryManager;
        private readonly IPlatformInAppPurchase _inAppPurchase;
        private readonly ISettingsService _settingsService;
        private readonly ITimeService _timeService;
        private readonly ITariffsManager _tariffManager;
        private readonly BuyTariffsActions _buyTariffsActions;
        private readonly IAuctionManager _auctionManager;
        private readonly IServicesManager _servicesManager;

        #endregion

        #region Private Properties

        private NewTariffsGroupModel _currentTariffGroup;
        private string _delayDuration;
        private DateTime? _delayNextChangeRegionDate;
        private int? _delayRegionId;
        private int[] _delayRegionsIds;
        /// <summary>
        /// Holds the one-second trial countdown subscription. It is disposed and replaced whenever
        /// Prepare runs for a trial tariff, and the tick disposes it once the leftover time reaches
        /// zero.
        /// </summary>
        private IDisposable _intervalDisposable;
        private bool _isAllowChangeRegion;
        private bool _isMultipleChangeRegion;
        private NewTariffsResponse _newTariffsResponse;
        private string _regionChangeTime;
        private MyProfileDto _userProfile;
        private bool _isTariffExist;
        private NewTariffModel _tariffModel;

        #endregion

        #region Text Properties

        public IEnumerable<string> TrialTariffIncludes { get; }

        #endregion

        #region Data Properties

        [Reactive]
        public TariffDescriptionResponse TariffDescription { get; private set; }
        [Reactive]
        public TariffSectionResponse TariffIncludes { get; private set; }
        [Reactive]
        public TariffSectionResponse TariffExcludes { get; private set; }

        #endregion

        #region InputProperties

        public ICommand ContinueTariffCommand { get; }
        public ICommand SelectAnotherTariffCommand { get; }
        public ICommand CouldNotConnectTariffCommand { get; }
        /// <summary>
        /// Set true in the constructor on iOS only, and set false by LoadDataAsync when the user is
        /// on the free tariff.
        /// </summary>
        public bool CouldNotConnectTariffIsVisible { get; private set; }
        public ICommand LoadTariffCommand { get; }
        [Reactive]
        public ICommand Button0Command { get; private set; }
        public ICommand ShowPostponedPublicationCommand { get; }
        public ICommand ShowAuctionPaymentCommand { get; }
        public ICommand LearnMoreCommand { get; }

        #endregion

        #region UI Properties

        [Reactive]
        public string Button0Text { get; private set; }
        [Reactive]
        public string SelectTariffText { get; private set; } = "Выбрать другой тариф";
        [Reactive]
        public bool Button0IsVisible { get; private set; }
        [Reactive]
        public bool Button1IsVisible { get; private set; }
        [Reactive]
        public bool Button2IsVisible { get; private set; }
        [Reactive]
        public bool ShowFreeTariffDescription { get; private set; }
        [Reactive]
        public bool ShowTrialTariffDescription { get; private set; }
        [Reactive]
        public bool ShowPaidTariffDescription { get; private set; }
        [Reactive]
        public CurrentTariffItemViewModel CurrentTariff { get; private set; }
        [Reactive]
        public IEnumerable<CurrentTariffItemViewModel> DeferredTariffs { get; private set; }
        [Reactive]
        public bool IsPostponedPublicationVisible { get; private set; }
        [Reactive]
        public string PostponedPublicationTitle { get; set; }
        [Reactive]
        public string PostponedPublicationDescription { get; set; }
        [Reactive]
        public System.Drawing.Color PostponedPublicationDescriptionColor { get; set; }
        [Reactive]
        public bool PostponedPublicationDescriptionVisible { get; set; }
        [Reactive]
        public PostponeRegionItemViewModel Region { get; private set; }
        [Reactive]
        public bool IsFree { get; set; }
        [Reactive]
        public string AuctionValidTo { get; set; }
        [Reactive]
        public bool IsAuctionExist { get; set; }
        [Reactive]
        public bool IsFreeAuctionBlockExist { get; set; }
        [Reactive]
        public bool DeferPaymentAvailable { get; set; }

        #endregion

        public CurrentTariffPageViewModel(IAccountManager accountManager, IPlatformInAppPurchase inAppPurchase, ISettingsService settingsService,
            IDialogsService dialogsService, ICommonGateway commonGateway, IAuthorizationService authorizationService, IDictionaryManager dictionaryManager,
            ITimeService timeService, ITariffsManager tariffsManager, BuyTariffsActions buyTariffsActions, IAuctionManager auctionManager,
            IServicesManager servicesManager)
        {
            _accountManager = accountManager;
            _inAppPurchase = inAppPurchase;
            _settingsService = settingsService;
            _dialogsService = dialogsService;
            _commonGateway = commonGateway;
            _dictionaryManager = dictionaryManager;
            _timeService = timeService;
            _tariffManager = tariffsManager;
            _buyTariffsActions = buyTariffsActions;
            _auctionManager = auctionManager;
            _servicesManager = servicesManager;

            // The purchase-sync button is offered only on iOS, because CouldNotConnectTariffAsync
            // relies on the in-app purchase sync.
            CouldNotConnectTariffIsVisible = HProvider.Shared.DevicePlatform == HDevicePlatform.iOS;
            ContinueTariffCommand = this.CreateCommandFromTask(ContinueTariffAsync);
            SelectAnotherTariffCommand = this.CreateCommandFromTask(SelectAnotherTariffAsync);
            CouldNotConnectTariffCommand = this.CreateCommandFromTask(CouldNotConnectTariffAsync);
            LoadTariffCommand = this.CreateCommandFromTask(LoadDataAsync);
            ShowPostponedPublicationCommand = this.CreateCommandFromTask(ShowPostponedPublicationAsync);
            ShowAuctionPaymentCommand = this.CreateCommandFromTask(ShowAuctionPaymentAsync);
            LearnMoreCommand = this.CreateCommandFromTask(LearnMoreAsync);

            // Default wiring for the first button. Prepare only ever switches it to
            // SelectAnotherTariffCommand together with SelectTariffText; nothing in this class
            // switches it back.
            Button0Command = ContinueTariffCommand;
            Button0Text = "Продлить тариф";

            // With no cached user info the page starts in free mode. LoadDataAsync recomputes the
            // flag through ConstUtils.IsFreeTariff before it calls Prepare.
            IsFree = _settingsService.UserInfo?.IsFreeTariff ?? true;
            TrialTariffIncludes = new List<string>
            {
                "Мгновенную выдачу объявлений",
                "Неограниченный доступ к\u00A0контактам продавца и переходам на сервисы объявлений",
                "Доступ к анализу авто на Рынке",
                "Бесплатную предпроверку объявлений Автотекой",
                "В фильтрах откроется функция «Предпроверка Автотеки»",
                "Другие преимущества тарифа «Бизнес»"
            };

            // Only true values pass the filter, so every appearance of the page (not every
            // disappearance) reloads the data.
            IsAppearingObservable.Where(a => a).ToSignal().InvokeCommand(LoadTariffCommand).DisposeWith(SubscriptionDisposables);

            // Runs only on the first appearance. The trial toast is guarded by
            // IsFreeBusinessActivated in the settings service, and the flag is set before the
            // toast, so later first appearances that share that setting skip it.
            IsFirstAppearingObservable.Subscribe(_ =>
            {
                authorizationService.CheckAuthAsync().FireAndForget();

                if(ConstUtils.IsTrialTariff(_settingsService.UserInfo))
                {
                    if(!settingsService.IsFreeBusinessActivated)
                    {
                        settingsService.IsFreeBusinessActivated = true;
                        _dialogsService.Toast("Подключен пробный тариф «Бизнес»", TimeSpan.FromSeconds(3), ToastContainerType.Default);
                    }
                }
            }).DisposeWith(SubscriptionDisposables);
        }

        /// <summary>
        /// Creates the region picker, which LoadDataAsync later fills through InitRegionAsync.
        /// </summary>
        public override void Prepare()
        {
            Init();
        }

        /// <summary>
        /// Derives all display state from the tariffs response and the profile. Visibility flags
        /// and button wiring are set before the profile null checks, so they update even when the
        /// profile or its tariff is missing. In that case CurrentTariff and DeferredTariffs keep
        /// the values from an earlier call. LoadDataAsync calls this only with a non-null tariffs
        /// response.
        /// </summary>
        public void Prepare(NewTariffsResponse newTariffsResponse, MyProfileDto userProfile)
        {
            DorviraAuctionLastBidStatus? approveState = _settingsService?.UserInfo?.DorviraAuctionLastBidStatus;
            DorviraAuctionActiveState? dorviraAuctionActiveState = _settingsService?.UserInfo?.DorviraAuctionActiveState;

            // Genitive month names are used for the date. With an end date of 15 March, Month is
            // 3, the index is 2, and the text becomes "Активен до 15" followed by March's genitive
            // name. When the date is null, the index falls back to 0, but AuctionValidTo is then
            // empty anyway.
            string[] months = CultureInfo.GetCultureInfo("ru-RU").DateTimeFormat.MonthGenitiveNames;
            string monthName = months[_settingsService?.UserInfo?.DorviraAuctionEndDate?.Month-1 ?? default];
            AuctionValidTo = _settingsService?.UserInfo?.DorviraAuctionEndDate == null
                ? string.Empty
                : $"Активен до {_settingsService?.UserInfo?.DorviraAuctionEndDate?.Day} {monthName}";
            bool isAuctionDateCorrect = !string.IsNullOrWhiteSpace(AuctionValidTo);

            // The auction block counts as active only when an end date exists, the last bid is
            // Approved and the active state is Paid. A null status on either side makes this
            // false.
            bool isApproveState = isAuctionDateCorrect
                                  && approveState.HasValue
                                  && approveState.Value == DorviraAuctionLastBidStatus.Approved
                                  && dorviraAuctionActiveState.HasValue
                                  && dorviraAuctionActiveState.Value == DorviraAuctionActiveState.Paid;

            // The tariff id comes from the freshly loaded profile first, then from cached user
            // info, then 0. _isTariffExist (month or three-month tariff) later decides whether the
            // auction button buys a tariff or opens the auction screen.
            var tariffId = userProfile?.UserTarif?.Id ?? _settingsService?.UserInfo?.TariffId ?? default;
            var tariff = (TariffTypeEnum) tariffId;
            _isTariffExist = tariff.IsMonthOrThreeMonth();

            _delayDuration = userProfile?.UserTarif?.DelayDurationText ?? string.Empty;
            _delayRegionsIds = userProfile?.UserTarif?.DelayRegionsIds;

            // Compared with true because Contains on a null array gives null here, which must
            // count as "not multiple".
            _isMultipleChangeRegion = _delayRegionsIds?.Contains(AllRussia) == true;

            // Only the group part of the returned tuple is used. A null group later hides Button1
            // and makes ContinueTariffAsync fall back to the tariffs page.
            var currentTariff = newTariffsResponse.GetCurrentTariffInfo(tariffId);
            var (currentTariffGroup, _) = currentTariff;
            _newTariffsResponse = newTariffsResponse;
            _currentTariffGroup = currentTariffGroup;
            // Finds the tariff with the current id inside the matching group of the response. The
            // result is null when the group or id is absent, and ShowAuctionPaymentAsync then does
            // nothing for existing tariffs.
            _tariffModel = _newTariffsResponse?.TariffGroups
                                              .FirstOrDefault(x => x.Group == _currentTariffGroup?.Group)
                                             ?.Tariffs?.FirstOrDefault(item => item.Id == tariffId);
            var isTrialTariff = ConstUtils.IsTrialTariff(_settingsService.UserInfo);
            bool isFreeTariff = ConstUtils.IsFreeTariff(_settingsService);

            // The third button needs purchases enabled, iOS, and a non-trial tariff.
            Button2IsVisible = _settingsService.UserInfo.IsPurchaseEnable() &&
                               HProvider.Shared.DevicePlatform == HDevicePlatform.iOS && !isTrialTariff;
            SelectTariffText = isTrialTariff || isFreeTariff ? "Выбрать тариф" : "Продлить тариф";
            // The three description flags overlap on purpose. A free non-trial user sees only the
            // free description. A trial user sees both the trial and the paid description. A paid
            // non-trial user sees only the paid description.
            ShowFreeTariffDescription = isFreeTariff && !isTrialTariff;
            ShowTrialTariffDescription = isTrialTariff;
            ShowPaidTariffDescription = !isFreeTariff || isTrialTariff;
            // The approved auction is shown in one of two blocks, chosen by whether the free
            // description is visible, so at most one of the two is true.
            IsAuctionExist = isApproveState && !ShowFreeTariffDescription;
            IsFreeAuctionBlockExist = isApproveState && ShowFreeTariffDescription;
            // The second button appears only for a paid, non-trial tariff whose group was found in
            // the response, with purchases enabled.
            Button1IsVisible = _settingsService.UserInfo.IsPurchaseEnable() && _currentTariffGroup != null && !isFreeTariff && !isTrialTariff;
            Button0IsVisible = _settingsService.UserInfo.IsPurchaseEnable();
            // Without a second button, the first button turns into the select-tariff action and
            // takes SelectTariffText, which reads "Выбрать тариф" for trial or free users.
            if(!Button1IsVisible)
            {
                Button0Command = SelectAnotherTariffCommand;
                Button0Text = SelectTariffText;
            }

            // Hides Button1 when both buttons would carry the same text. When Button1 is visible,
            // the user is neither free nor trial, so SelectTariffText is "Продлить тариф". On a
            // fresh instance Button0Text still holds the same constructor text, so Button1 is
            // hidden. It stays visible only if an earlier call already changed Button0Text to a
            // different SelectTariffText.
            if(Button0IsVisible && Button1IsVisible)
            {
                if(SelectTariffText == Button0Text)
                {
                    Button1IsVisible = false;
                }
            }

            // Stored before the null checks so the command handlers and CheckPostponedPublication
            // see the latest profile, even a null one.
            _userProfile = userProfile;
            if(userProfile == null)
            {
                return;
            }

            var currentTariffDto = userProfile.UserTarif;
            if(currentTariffDto == null)
            {
                return;
            }

            var validTo = MakeValidToString(currentTariffDto.EndDate, isTrialTariff);
            // Built unconditionally. ConstUtils.MakeValidTo receives the delay end date as is,
            // even when the profile has none.
            var delayValidTo = $"Активна до {ConstUtils.MakeValidTo(currentTariffDto.DelayEndDate, true)}";

            // && binds tighter than ||, so full checks are hidden when there is no tariff group
            // and zero full checks, or whenever the tariff is a trial. With a group and 0 checks
            // on a paid tariff, they stay visible.
            var hideFullChecks = currentTariffGroup == null && currentTariffDto.FullChecksCount == 0 || isTrialTariff;
            var hideLiteChecks = isTrialTariff;

            var isPurchaseEnable = SettingsService.UserInfo.IsPurchaseEnable();

            // When purchases are disabled, only the part of the tariff name before the first comma
            // is shown, so "A, B" displays as "A". The expiry text is blanked in the same case.
            var name = isPurchaseEnable == false
                ? currentTariffDto.TariffName.Split(',')?.FirstOrDefault()
                : currentTariffDto.TariffName;
            var actualValidTo = isPurchaseEnable ? validTo : string.Empty;

            CurrentTariff = new CurrentTariffItemViewModel
            {
                Name = name,
                ValidTo = actualValidTo,
                DelayValidTo = delayValidTo,
                LiteChecksCount = currentTariffDto.LiteChecksCount,
                FullChecksCount = currentTariffDto.FullChecksCount,
                ShowFullChecks = !hideFullChecks,
                ShowLiteChecks = !hideLiteChecks,
                IsTrialTariff = isTrialTariff,
                PromocodeDescription = userProfile != null ? userProfile.ActivePromocode?.Description : null
            };

            // Must run after _userProfile is assigned, because the method reads the stored profile
            // rather than a parameter.
            CheckPostponedPublication();

            // GetDeferredTariffs is an iterator, so it builds items lazily each time the view
            // enumerates DeferredTariffs. It reads _currentTariffGroup as it stands at that
            // moment.
            DeferredTariffs = GetDeferredTariffs(userProfile);

            // For a trial tariff, a timer refreshes the countdown every second. StartWith(0L)
            // fires the first update at once instead of after one second. Any previous timer is
            // disposed first, so repeated loads never stack timers.
            if(isTrialTariff)
            {
                _intervalDisposable?.Dispose();
                _intervalDisposable = Observable.Interval(TimeSpan.FromSeconds(1))
                                                .StartWith(0L)
                                                .Subscribe(_ =>
                                                {
                                                    // The tick stops itself once the leftover is zero or
                                                    // negative. A null leftover compares as false, so
                                                    // the timer keeps running and shows an empty
                                                    // countdown.
                                                    var left = _timeService.GetLeftover(currentTariffDto.EndDate, _userProfile);
                                                    if(left <= TimeSpan.Zero)
                                                    {
                                                        _intervalDisposable?.Dispose();
                                                        return;
                                                    }

                                                    // Writes into the CurrentTariff item read at tick
                                                    // time, so after a later Prepare the new timer
                                                    // updates the new item.
                                                    CurrentTariff.ValidTo = MakeValidToString(currentTariffDto.EndDate, isTrialTariff);
                                                });
            }

            // Yields nothing when the profile has no deferred tariffs. Each item gets a
            // start-to-end date range instead of the "active until" text.
            IEnumerable<CurrentTariffItemViewModel> GetDeferredTariffs(MyProfileDto profile)
            {
                var deferredTariffs = profile.DeferredTariffs;
                if(deferredTariffs == null)
                {
                    yield break;
                }

                foreach(var deferredTariff in deferredTariffs)
                {
                    var startDateText = ConstUtils.MakeValidTo(deferredTariff.StartDate, false);
                    var endDateText = ConstUtils.MakeValidTo(deferredTariff.EndDate, false);
                    // Unlike the current tariff, this condition has no trial clause. Lite-check
                    // visibility reuses the outer trial-based hideLiteChecks.
                    var hideDeferredFullChecks = _currentTariffGroup == null && deferredTariff.FullChecksCount == 0;

                    yield return new CurrentTariffItemViewModel
                    {
                        Name = deferredTariff.TariffName,
                        ValidTo = $"C {startDateText} до {endDateText}",
                        LiteChecksCount = deferredTariff.LiteChecksCount,
                        FullChecksCount = deferredTariff.FullChecksCount,
                        ShowFullChecks = !hideDeferredFullChecks,
                        ShowLiteChecks = !hideLiteChecks
                    };
                }
            }
        }

        /// <summary>
        /// Region stays null when the radius dictionary has no data yet. InitRegionAsync then
        /// returns immediately, and the region picker gets no items.
        /// </summary>
        private void Init()
        {
            if(_dictionaryManager.Radius.Data != null)
            {
                Region = new PostponeRegionItemViewModel(SelectRegionAsync, _dictionaryManager.Radius.Data);
            }
        }

        private async Task InitRegionAsync()
        {
            if(Region is null)
            {
                return;
            }

            // A region from the tariff's delay settings, stored by LoadDataAsync, takes priority
            // over the user's own region.
            var regionId = _delayRegionId ?? _settingsService.UserInfo?.RegionId;

            var regions = await _commonGateway.GetRegionsAsync();
            // Materialised once, because the list is enumerated three times below.
            regions = regions.ToArray();

            Region.SetItems(regions);
            // Picks the name of the region whose id matches, or null when none matches. That
            // includes a null regionId.
            Region.Value = regions.Where(a => a.Id == regionId)
                                  .Select(item => item.Name)
                                  .FirstOrDefault();
            Region.SelectedRegions = regions.Where(a => a.Id == regionId).VerifyToArray();
        }

        private async Task SelectRegionAsync()
        {
            // Changing the region is allowed when no next-change date is set or the current local
            // time is past it. Both this flag and the date itself go to the selection page.
            _isAllowChangeRegion = _delayNextChangeRegionDate == null || DateTime.Now > _delayNextChangeRegionDate;
            var navigationParameter = new SelectRegionPageViewModelNavigationParameter(Region?.SelectedRegions.VerifyToIdsArray(),
                radius: Region?.Radius?.Id,
                excludedRegions: Region?.ExcludedRegions,
                isAllowChangeRegion: _isAllowChangeRegion,
                isMultipleChangeRegion: _isMultipleChangeRegion,
                regionChangeTime: _delayNextChangeRegionDate);
            var result = await NavigationManager.NavigateAsync<PostponedRegionPageViewModel, SelectRegionPageViewModelNavigationParameter, SelectRegionPageViewModelNavigationResult>(navigationParameter).ConfigureAwait(false);

            // A null navigation result leaves the current region selection unchanged.
            if(result != null)
            {
                Region?.SetSelectedItems(result.SelectedRegions.VerifyToArray());
            }
        }

        /// <summary>
        /// Builds the postponed-publication block. It is hidden entirely unless delay is on in user
        /// info and purchases are enabled.
        /// </summary>
        private void CheckPostponedPublication()
        {
            if(_settingsService.UserInfo?.DelayOn != true
               || !_settingsService.UserInfo.IsPurchaseEnable())
            {
                IsPostponedPublicationVisible = false;
                return;
            }

            IsPostponedPublicationVisible = true;

            var userTariff = _userProfile?.UserTarif;

            var postponedDaysLeft = userTariff.GetPostponedPublicationDaysLeft();

            // The coverage end date is the latest deferred tariff end when any deferred tariffs
            // exist; otherwise it is the current tariff's end. The current tariff's end date is
            // not considered once deferred tariffs exist.
            DateTime? maxTariffDate = userTariff?.EndDate;
            if(_userProfile?.DeferredTariffs is not null && _userProfile.DeferredTariffs.Any())
            {
                maxTariffDate = _userProfile.DeferredTariffs.Select(x => x.EndDate).Max();
            }

            PostponedPublicationTitle = "Авито до публикации, " + _delayDuration;

            // Three cases. A free tariff shows a red warning that the remaining service days are
            // being wasted. Coverage that reaches the delay end date hides the description.
            // Coverage that ends earlier shows a grey hint with the uncovered days. If either date
            // is null, neither comparison holds, and the previous description stays as it was.
            if(userTariff != null && ConstUtils.IsFreeTariff(_settingsService))
            {
                // Singular word forms are chosen only when exactly 1 day is left; any other count,
                // including 0, uses the plural forms.
                var remained = postponedDaysLeft == 1 ? "оставшийся" : "оставшиеся";
                var expired = postponedDaysLeft == 1 ? "истек" : "истекли";
                PostponedPublicationDescription = $"Сейчас услуга не работает, потому что у\u00A0вас\u00A0нет " +
                                                  $"подключенного тарифа. Купите тариф, чтобы {remained} " +
                                                  $"{$"{postponedDaysLeft} {postponedDaysLeft.ToDeclension(DeclensionsEnum.Days)} {"услуги не"}"} {expired} впустую";
                PostponedPublicationDescriptionColor = CoreColors.TextDanger;
                PostponedPublicationDescriptionVisible = true;
            }
            else if(userTariff != null
                    && maxTariffDate >= userTariff.DelayEndDate)
            {
                PostponedPublicationDescription = string.Empty;
                PostponedPublicationDescriptionVisible = false;
            }
            else if(userTariff != null
                    && maxTariffDate < userTariff.DelayEndDate)
            {
                // Counts the service days that fall after the tariff ends. These are the days the
                // hint asks the user to cover by renewing or choosing a 30- or 90-day tariff.
                var days = userTariff.GetPostponedPublicationAndTariffDaysLeft();
                PostponedPublicationDescription = $"Продлите текущий или выберите другой тариф на\u00A030\u00A0или " +
                                                  $"90 дней, чтобы " +
                                                  $"{$"{days} {days.ToDeclension(DeclensionsEnum.Days)} {"услуги после окончания действия тарифа не\u00A0истекли впустую"}"}";
                PostponedPublicationDescriptionColor = CoreColors.TextSecondary;
                PostponedPublicationDescriptionVisible = true;
            }
        }

        /// <summary>
        /// The order matters. Auction packages come first, then the profile and tariffs. A null
        /// tariff list stops the load before the region and display state are touched. The delay
        /// region fields are set before InitRegionAsync, which reads _delayRegionId, and Prepare
        /// runs last with everything loaded.
        /// </summary>
        private async Task LoadDataAsync()
        {
            var packages = await _auctionManager.GetPackagesAsync();

            if(packages != null)
            {
                // A null package response leaves DeferPaymentAvailable at its previous value.
                DeferPaymentAvailable = packages.DeferPaymentAvailable;
            }

            var userProfile = await _accountManager.GetMyProfileAsync();

            var tariffs = await _accountManager.GetNewTariffsAsync(false);

            if (tariffs == null)
            {
                return;
            }

            IsFree = ConstUtils.IsFreeTariff(_settingsService);

            if(IsFree)
            {
                CouldNotConnectTariffIsVisible = false;
                var tariffDescription = await _tariffManager.GetFreeTariffDescriptionAsync();
                TariffDescription = tariffDescription;
                if(TariffDescription != null)
                {
                    // The first enabled section becomes the "includes" list and the first disabled
                    // one the "excludes" list. Either is null when no section matches.
                    TariffIncludes = TariffDescription.Sections?.FirstOrDefault(a => a.Enabled);
                    TariffExcludes = TariffDescription.Sections?.FirstOrDefault(a => !a.Enabled);
                }
            }

            _delayRegionId = userProfile?.UserTarif?.DelayRegionId;
            _delayNextChangeRegionDate = userProfile?.UserTarif?.DelayNextChangeRegionDate;
            await InitRegionAsync();
            Prepare(tariffs, userProfile);
        }

        /// <summary>
        /// For a trial tariff, returns a countdown of the leftover time formatted as minutes and
        /// seconds only. A leftover of 1h 5m 3s shows as "05:03", and a null leftover gives an
        /// empty time. For other tariffs, returns the "active until" text, or an empty string when
        /// there is no end date.
        /// </summary>
        private string MakeValidToString(DateTime? validTo, bool isTrialTariff)
        {
            var resultValidTo = string.Empty;
            if(isTrialTariff)
            {
                var left = _timeService.GetLeftover(validTo, _userProfile);
                var leftText = left?.ToString("mm\\:ss");
                resultValidTo = $"Пробный период истечет через {leftText}";
            }
            else
            {
                if (validTo != null)
                {
                    var validToText = ConstUtils.MakeValidTo(validTo, true);
                    resultValidTo = $"Активен до {validToText}";
                }
            }

            return resultValidTo;
        }

        /// <summary>
        /// Sends the renew click event, then opens the selection page preset to the current group
        /// and the free tariff. It falls back to the general tariffs page when the group, the
        /// response or its free tariff, or the profile is missing. It does nothing when the group
        /// view model cannot be created.
        /// </summary>
        private Task ContinueTariffAsync()
        {
            var clickstreamEventLorvitraCurrentTariffRenewV0 = new LorvitraCurrentTariffRenewV0();
            ClickstreamProvider.Instance.Send(clickstreamEventLorvitraCurrentTariffRenewV0);

            if(_currentTariffGroup is null)
            {
                return NavigationManager.ShowTariffsPageAsync();
            }

            if(_newTariffsResponse is null || _newTariffsResponse?.FreeTariff is null)
            {
                return NavigationManager.ShowTariffsPageAsync();
            }

            if(_userProfile is null)
            {
                return NavigationManager.ShowTariffsPageAsync();
            }

            var groupViewModel = NewTariffsGroupItemViewModel.Create(_currentTariffGroup, _settingsService, SubscriptionDisposables);
            if(groupViewModel is null)
            {
                return Task.CompletedTask;
            }

            var tariffsViewModel = new NewTariffItemViewModel(_newTariffsResponse.FreeTariff);

            var navigationParameter = new TariffsNavigationParameter(groupViewModel, tariffsViewModel);

            return NavigationManager.ShowTariffsSelectionPageAsync(navigationParameter);
        }

        private Task SelectAnotherTariffAsync()
        {
            var clickstreamEventLorvitraCurrentTariffChangeV0 = new LorvitraCurrentTariffChangeV0();
            ClickstreamProvider.Instance.Send(clickstreamEventLorvitraCurrentTariffChangeV0);
            return NavigationManager.ShowTariffsPageAsync();
        }

        /// <summary>
        /// Sends the "tariff not working" event, asks the platform to sync purchases, and shows one
        /// of two alerts depending on whether the sync reported success.
        /// </summary>
        private async Task CouldNotConnectTariffAsync()
        {
            var clickstreamEventLorvitraCurrentTariffNotWorkingV0 = new LorvitraCurrentTariffNotWorkingV0();
            ClickstreamProvider.Instance.Send(clickstreamEventLorvitraCurrentTariffNotWorkingV0);

            var result = await _inAppPurchase.SyncPurchase();
            if (result)
            {
                await _dialogsService.AlertAsync("Отправлен запрос на\u00A0проверку платежа. После подтверждения, тариф подключится.", null, "Ок");
            }
            else
            {
                await _dialogsService.AlertAsync("Не обнаружены платежи связаные с данным устройством.", null, "Ок");
            }
        }

        /// <summary>
        /// Users without a month or three-month tariff go to the auction screen. Users with one buy
        /// through the auction purchase flow, but only when Prepare matched their tariff model;
        /// otherwise nothing happens.
        /// </summary>
        private Task ShowAuctionPaymentAsync()
        {
            if(!_isTariffExist)
            {
                return NavigationManager.NavigateAuctionAsync();
            }

            if(_tariffModel != null)
            {
                return _buyTariffsActions.BuyAsync(new PurchaseTariffNavigationParameter(isAuction: true));
            }

            return Task.CompletedTask;
        }

        private Task LearnMoreAsync()
        {
            return NavigationManager.ShowTariffsPageAsync();
        }

        /// <summary>
        /// Needs user info. Fetches the postponed-publication region ids and prices, joins them by
        /// id with the full region list and copies each price onto the matching region. It opens
        /// the choose page and closes this page only after that navigation completes. A null id
        /// list stops before any navigation.
        /// </summary>
        private async Task ShowPostponedPublicationAsync()
        {
            if (_settingsService.UserInfo == null) return;

            var postponedRegionsId = await _servicesManager.GetRegionsIdsAsync(2);

            IEnumerable<RegionItem> regions = await _commonGateway.GetRegionsAsync();
            var storedRegions = regions.VerifyToArray();

            // Each id entry can match several regions or none. Ids with no matching region are
            // dropped, and repeated ids produce repeated items.
            var regionItems = postponedRegionsId
                ?.SelectMany(a => storedRegions.Where(b => b.Id == a.RegionId)
                                               .Select(c =>
                                               {
                                                   c.Price = a.Price;
                                                   return c;
                                               }))
                                               .VerifyToArray();

            if (regionItems == null) return;
            
            var navigationParameter = new PostponedPublicationChoosePageNavigationParameter(regionItems);
            await NavigationManager.NavigateAsync<PostponedPublicationChoosePageViewModel, PostponedPublicationChoosePageNavigationParameter>(navigationParameter);
            await NavigationManager.CloseAsync(this);
        }
    }
}
