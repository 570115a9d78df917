/*
 * A tariff group page: it presents one group's tariffs, tracks the selected one, and routes
 * purchase, help and info actions to navigation and analytics. Prepare must run first. It takes
 * the group and free tariff, preselects a tariff and computes the block flags that the commands
 * and the SelectedTariff subscription rely on. Each page appearance (throttled 200 ms) reloads the
 * profile and then CheckTrialPeriod. CheckTrialPeriod fills the auction discount text, the
 * callback help block and the trial state, and starts a one-second countdown while a trial runs.
 * Buy invocations and appearances both trigger a debounced authorization check.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Logger;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Account;
using Galralio.Core.Managers.Auction;
using Galralio.Core.Managers.Tariffs;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Models.RestResponses.Tariffs;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Tariffs.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;

namespace Galralio.Core.ViewModels.Tariffs
{
    public class NewTariffsGroupPageViewModel : BasePageViewModel<TariffsNavigationParameter>
    {
        private readonly IAccountManager _accountManager;
        private readonly BuyTariffsActions _buyTariffsActions;
        private readonly ISettingsService _settingsService;
        private readonly ITariffsManager _tariffManager;
        private readonly IAuctionManager _auctionManager;
        /// <summary>
        /// Holds the countdown subscription. It is disposed before a new one is made, so repeated
        /// appearances do not stack timers, and the tick disposes it itself when the trial ends.
        /// </summary>
        private IDisposable _intervalDisposable;
        /// <summary>
        /// Cached by FillNewTariffAsync; only the Business group reads its demo-period flag.
        /// </summary>
        private Models.RestResponses.Account.NewTariffsResponse _newTariffsResponse;
        /// <summary>
        /// Reloaded on every appearance before CheckTrialPeriod runs; its tariff end date drives
        /// the trial countdown.
        /// </summary>
        private Models.Dto.Account.MyProfileDto _userProfile;
        /// <summary>
        /// Null until CheckTrialPeriod loads it; ReturnCallAsync does nothing while it is null.
        /// </summary>
        private CallbackCallResponse? _callbackCallInfo;
        /// <summary>
        /// Set only for the three groups handled in CheckTrialPeriod's switch; otherwise it keeps
        /// its previous value, initially null.
        /// </summary>
        private CallbackCallSource? _callbackCallSource;

        public NewTariffsGroupPageViewModel(
            ISettingsService settingsService,
            IAuthorizationService authorizationService,
            IAccountManager accountManager,
            ITariffsManager tariffsManager,
            BuyTariffsActions buyTariffsActions,
            IAuctionManager auctionManager)
        {
            _settingsService = settingsService;
            _accountManager = accountManager;
            _tariffManager = tariffsManager;
            _auctionManager = auctionManager;

            // Both flags start from the same user setting; IsDelayAvailable keeps that value,
            // while IsPostponedPublicationAvailable is narrowed on each selection.
            IsPostponedPublicationAvailable = IsDelayAvailable = settingsService.UserInfo.IsPostponedPublicationVisible();

            _buyTariffsActions = buyTariffsActions;

            ShowPostponedPublicationCommand = this.CreateCommandFromTask(ShowPostponedPublicationAsync);

            SelectCommand = this.CreateCommandFromAction<NewTariffItemViewModel>(tariffItemViewModel =>
            {
                SelectedTariff = tariffItemViewModel;

                // Example: with the setting on, picking a month tariff sets this to false and
                // picking any one-day type restores it; with the setting off it stays false.
                IsPostponedPublicationAvailable = IsDelayAvailable && tariffItemViewModel.Model.Type is TariffTypeEnum.OneDay or TariffTypeEnum.BusinessOneDay or TariffTypeEnum.ComfortOneDay or TariffTypeEnum.StartOneDay;

                // Runs after SelectedTariff is assigned because the bonus flags read the new
                // selection.
                SetBonusBlockVisible();
            });

            OpenCurrentTariffPageCommand = this.CreateCommandFromTask(OpenCurrentTariffPageAsync);

            BuyCommand = this.CreateCommandFromTask(async () =>
            {
                var selectedTariff = SelectedTariff?.Model;

                if (selectedTariff != null)
                    ClickstreamProvider.Instance.Send(
                        new LorvitraTariffsBuyV4("tariffs_settings", selectedTariff.FullChecksCount > 0, selectedTariff.FullChecksCount, false, false,
                            selectedTariff.Type switch
                            {
                                TariffTypeEnum.StartOneDay or TariffTypeEnum.ComfortOneDay or TariffTypeEnum.BusinessOneDay => "day",
                                TariffTypeEnum.StartOneMonth or TariffTypeEnum.ComfortOneMonth or TariffTypeEnum.BusinessOneMonth => "month",
                                TariffTypeEnum.StartThreeMonth or TariffTypeEnum.ComfortThreeMonth or TariffTypeEnum.BusinessThreeMonth => "3month",
                                _ => selectedTariff.Type.ToString().ToLower()
                            }, null, selectedTariff.Id, Group?.Group.ToString().ToLower()));

                await Buy();

                // Keeps BuyCommand executing 250 ms longer, widening the window in which the
                // appearing trigger below is filtered out by IsExecuting.
                await Task.Delay(250);
            });

            ViewSampleReportsCommand = this.CreateCommandFromTask(() =>
            {
                ClickstreamProvider.Instance.Send(new LorvitraTariffsAdditionalInfoV1("tariff_page", "check_demo"));
                return NavigationManager.ShowAutotekaWelcomePageAsync(true);
            });

            OpenPrecheckMoreCommand = this.CreateCommandFromTask(() =>
            {
                ClickstreamProvider.Instance.Send(new LorvitraTariffsAdditionalInfoV1("tariff_page", "precheck_info"));
                return NavigationManager.ShowSearchDescriptionPageAsync(true);
            });

            AboutCredisCommand = this.CreateCommandFromTask(() =>
            {
                ClickstreamProvider.Instance.Send(new LorvitraTariffsAdditionalInfoV1("tariff_page", "credit"));
                return NavigationManager.CreditPageAsync();
            });

            ReturnCallCommand = this.CreateCommandFromTask(ReturnCallAsync);

            this.WhenAnyValue(a => a.SelectedTariff)
                .Where(a => a != null)
                .Select(a =>
                {
                    // Both percents are nullable, so the explicit null checks make the result
                    // false whenever either one is missing. Example: 5 versus 3 gives true; 5
                    // versus null gives false.
                    var selectedCreditCommission = a.CreditCommissionProfitPercent;
                    var freeCommission = FreeTariff?.CreditCommissionProfitPercent;
                    return selectedCreditCommission > freeCommission && selectedCreditCommission != null && freeCommission != null;
                })
                .ToPropertyEx(this, vm => vm.HasIncreasedCommission)
                .DisposeWith(SubscriptionDisposables);

            // Merges two triggers for the auth check: every BuyCommand invocation, and appearing
            // events that pass while BuyCommand is not executing, are throttled 150 ms and are
            // true.
            BuyCommand.ToSignal().LogInformation(logger, _ => "BuyCommand Invoke CheckAuthAsync").Merge(
                    IsAppearingObservable
                        .Where(BuyCommand.IsExecuting.Select(a => !a), true)
                        .ThrottleMs(150)
                        .Where(a => a)
                        .ToSignal().LogInformation(logger, _ => "Appearing Invoke CheckAuthAsync"))
                .Subscribe(_ =>
                {
                    // Buy and reappearance can fire close together; when the monitor reports a
                    // call for this view model within 1200 ms, the check is skipped so it runs
                    // once per burst.
                    if (DebounceMonitoring.DebounceMonitor.DebounceHere(this, 1200 /*ms*/))
                        return;
                    // Started without awaiting, so the subscriber never blocks on authorization.
                    authorizationService.CheckAuthAsync().FireAndForget();
                })
                .DisposeWith(SubscriptionDisposables);

            IsAppearingObservable.Throttle(TimeSpan.FromMilliseconds(200)).ObserveOn(RxApp.MainThreadScheduler).Subscribe(async _ =>
            {
                // The profile must be loaded first because CheckTrialPeriod captures
                // _userProfile's tariff for the countdown.
                _userProfile = await _accountManager.GetMyProfileAsync();

                await CheckTrialPeriod();
            })
            .DisposeWith(SubscriptionDisposables);
        }

        /// <summary>
        /// Requires SelectedTariff to be set. Auction payment is allowed only for durations
        /// strictly longer than one day, so a tariff of exactly one day shows the bonus area only
        /// when it has promocode cashback.
        /// </summary>
        private void SetBonusBlockVisible()
        {
            IsAllowPaymentDorviraAuction = SelectedTariff.Duration > TimeSpan.FromDays(1);

            IsBonusAreaVisible = (IsAllowPaymentDorviraAuction.HasValue && IsAllowPaymentDorviraAuction.Value) || SelectedTariff.HasPromocodeCashback;
        }

        [Reactive]
        public string TrialTariffName { get; private set; }
        [Reactive]
        public string CurrentTariffPeriod { get; private set; }
        [ObservableAsProperty]
        public bool HasIncreasedCommission { get; }
        /// <summary>
        /// Not marked [Reactive]; this and CreditCommissionDifference are assigned in Prepare from
        /// FreeTariff.
        /// </summary>
        public string SearchCountDifference { get; private set; }
        public string CreditCommissionDifference { get; private set; }

        /// <summary>
        /// Runs three loads in sequence: auction packages, callback form status, then the new
        /// tariffs response, before it sets the trial state.
        /// </summary>
        private async Task CheckTrialPeriod()
        {
            var packages = await _auctionManager.GetPackagesAsync();

            if (packages != null)
            {
                // A null default package leaves the interpolated values empty rather than skipping
                // the text.
                DiscountAuctionTitle = $"Скидка {packages.DefaultPackage?.DiscountPercent}% на доступ к\u00A0Авито Аукциону";
                DiscountAuctionDescription =
                    $"{packages.DefaultPackage?.DiscountPrice.ToPrice(false, SignOptions.None, true)} вместо {packages.DefaultPackage?.Price.ToPrice(false, SignOptions.None, true)} за {packages.DefaultPackage?.Duration?.Days} дней. На\u00A0аукционе только ликвидные авто от\u00A0частников.";
            }

            _callbackCallInfo = await _tariffManager.GetCallbackCallFormStatusAsync();

            if (_callbackCallInfo != null)
            {
                // Only the visibility follows the server flag; the title, text and color are fixed
                // whenever a status comes back.
                IsChooseHelping = _callbackCallInfo.Enabled;
                HelpBlockTitle = "Поможем подобрать тариф";
                HelpBlockText = "Именно тот, что подойдёт под ваши запросы. Оставьте номер\u00A0— и мы вам позвоним";
                HelpBlockTextColor = CoreColors.TariffTextColor;
            }

            // The current tariff is captured here, so the countdown uses the profile snapshot from
            // this appearance.
            var isTrialTariff = ConstUtils.IsTrialTariff(_settingsService.UserInfo);
            var currentTariff = _userProfile?.UserTarif;

            // The tariff id falls back to 0 when user info or its id is missing; the returned
            // tuple is discarded, and only the cached _newTariffsResponse is used.
            await FillNewTariffAsync(_settingsService.UserInfo?.TariffId ?? 0);

            switch (Group?.Group)
            {
                case TariffGroupTypeEnum.Business:
                    // Only the Business group computes the demo flags; other groups leave
                    // CanApplyTrialTariff at its prior value.
                    CanApplyTrialTariff = _newTariffsResponse?.CanApplyDemoPeriod ?? false;
                    IsTrialTariffOrCanApply = CanApplyTrialTariff || isTrialTariff;
                    _callbackCallSource = CallbackCallSource.BusinessTariffPage;

                    break;
                case TariffGroupTypeEnum.StartOld:
                    _callbackCallSource = CallbackCallSource.StartTariffPage;
                    break;
                case TariffGroupTypeEnum.Comfort:
                    _callbackCallSource = CallbackCallSource.ComfortTariffPage;
                    break;
            }

            if (isTrialTariff)
            {
                TrialTariffName = "Тариф активирован";
                _intervalDisposable?.Dispose();

                // StartWith(0) shows the remaining time at once instead of after the first
                // one-second tick.
                _intervalDisposable = Observable.Interval(TimeSpan.FromSeconds(1))
                    .StartWith(0L)
                    .ObserveOn(RxApp.MainThreadScheduler)
                    .Subscribe(_ =>
                    {
                        // With no profile tariff or end date this is null; a null never compares
                        // less than or equal to zero, so the label shows an empty time.
                        var timeSpan = currentTariff?.EndDate - DateTime.Now;

                        // Once the end date passes, the timer stops itself and hides the trial
                        // block.
                        if (timeSpan <= TimeSpan.Zero)
                        {
                            _intervalDisposable?.Dispose();
                            IsTrialTariffOrCanApply = false;
                            return;
                        }

                        // The mm:ss format drops hours. Example: 90 seconds left shows "01:30",
                        // and 1 h 5 min shows "05:00".
                        var formatted = timeSpan?.ToString(@"mm\:ss");

                        CurrentTariffPeriod = $"Истечет через {formatted}";
                    });
            }
            else
            {
                // No trial is active, so static text describes the trial offer.
                CurrentTariffPeriod = "Тариф активируется на 15 мин";
                TrialTariffName = "Попробовать бесплатно";
            }
        }

        [Reactive]
        public bool IsTrialTariffOrCanApply { get; set; }

        [Reactive]
        public bool CanApplyTrialTariff { get; private set; }

        [Reactive]
        public NewTariffsGroupItemViewModel Group { get; private set; }

        /// <summary>
        /// Drives HasIncreasedCommission, the bonus flags and the Buy parameters.
        /// </summary>
        [Reactive]
        public NewTariffItemViewModel SelectedTariff { get; private set; }

        [Reactive]
        public NewTariffItemViewModel FreeTariff { get; private set; }

        /// <summary>
        /// Nullable, but SetBonusBlockVisible only ever assigns true or false.
        /// </summary>
        [Reactive]
        public bool? IsAllowPaymentDorviraAuction { get; set; }

        /// <summary>
        /// Requires Group, which Prepare sets; reading it earlier dereferences null.
        /// </summary>
        public bool AdditionalInfoAvailable => Group.AdditionalInfoAvailable && Group.Group == TariffGroupTypeEnum.Comfort;

        public ReactiveCommand<NewTariffItemViewModel, Unit> SelectCommand { get; }

        public ReactiveCommand<Unit, Unit> BuyCommand { get; }

        public ReactiveCommand<Unit, Unit> ViewSampleReportsCommand { get; }

        public ReactiveCommand<Unit, Unit> OpenPrecheckMoreCommand { get; }

        public ReactiveCommand<Unit, Unit> AboutCredisCommand { get; }

        public ICommand ShowPostponedPublicationCommand { get; }
        public ICommand OpenCurrentTariffPageCommand { get; }
        public ICommand ReturnCallCommand { get; }

        /// <summary>
        /// True for any group other than the enum's default value.
        /// </summary>
        public bool HasBadges { get; private set; }

        [Reactive]
        public bool IsPostponedPublicationAvailable { get; private set; }

        public bool IsDelayAvailable { get; }

        [Reactive]
        public bool IsChooseHelping { get; private set; }

        [Reactive]
        public string HelpBlockTitle { get; private set; }

        [Reactive]
        public string HelpBlockText { get; private set; }

        [Reactive]
        public Color HelpBlockTextColor { get; private set; }

        [Reactive]
        public string DiscountAuctionTitle { get; private set; }

        [Reactive]
        public string DiscountAuctionDescription { get; private set; }

        [Reactive]
        public bool IsBonusAreaVisible { get; private set; }
        [Reactive]
        public bool IsCheckAutoBlockVisible { get; private set; }

        private async Task Buy()
        {
            // In demo mode only the demo access event is sent and no purchase starts.
            if (IsDemo)
            {
                await SendDemoAccessEvent();
                return;
            }

            // The check count is taken from the selected model and passed alongside it to the
            // purchase flow.
            var tariffsParameter = new PurchaseTariffNavigationParameter(data: SelectedTariff, checksCount: SelectedTariff.Model.FullChecksCount);

            await _buyTariffsActions.BuyAsync(tariffsParameter);
        }

        private async Task<(NewTariffsGroupModel?, NewTariffModel?)> FillNewTariffAsync(int tariffId)
        {
            // The false argument is passed through to the account manager; the response is cached
            // for the demo flag.
            _newTariffsResponse = await _accountManager.GetNewTariffsAsync(false);

            // Yields (null, null) when the response is null.
            return _newTariffsResponse?.GetCurrentTariffInfo(tariffId) ?? (null, null);
        }

        private async Task OpenCurrentTariffPageAsync()
        {
            // When a trial can be applied, the free business page opens instead of the current
            // tariff page, and no analytics event is sent.
            if (CanApplyTrialTariff)
            {
                await NavigationManager.NavigateAsync<FreeBusinessTariffPageViewModel>();
            }
            else
            {
                var pageName = RegistrationViews.GetPageName(GetType());
                ClickstreamProvider.Instance.Send(new LorvitraMainTariffV1(pageName));
                await NavigationManager.ShowCurrentTariffPageAsync();
            }
        }

        public override void Prepare(TariffsNavigationParameter parameter)
        {
            // FreeTariff is assigned before SelectedTariff because the HasIncreasedCommission
            // pipeline reads it when the selection changes.
            FreeTariff = parameter.FreeTariff;

            Group = parameter.Data;

            if (Group.TariffStatus != null)
                Group.TariffStatus.ClickStreamEventClickOnCurrentTariff = () => new LorvitraDemoPeriodActivateV1("business_tariff");

            var tariffs = parameter.Data.Tariffs;

            // With more than two tariffs the second entry is preselected, otherwise the first.
            // Example: three tariffs picks index 1, two tariffs picks index 0.
            SelectedTariff = tariffs.Count > 2
                ? tariffs.Skip(1).FirstOrDefault().Value
                : tariffs.FirstOrDefault().Value;

            SetBonusBlockVisible();

            HasBadges = Group.Group != default;

            SearchCountDifference = $"{FreeTariff?.MaxFilterCount} сохранённых поиска";
            // The format ##0.## trims trailing zeros: 2.5 prints "2.5", 3 prints "3", and a
            // missing free tariff prints an empty value.
            CreditCommissionDifference = $"Комиссия {FreeTariff?.CreditCommissionProfitPercent:##0.##}%";

            // The check block shows if any one of free checks, group check info or a prechecked
            // tape applies.
            IsCheckAutoBlockVisible = SelectedTariff.HasFreeChecks || Group.ChecksInfoVisible || SelectedTariff.PreCheckedTape;
        }

        private async Task ShowPostponedPublicationAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraTariffsOpenV1("delay"));
            await NavigationManager.ShowPostponedPublicationPageAsync();
        }

        private async Task ReturnCallAsync()
        {
            // Until CheckTrialPeriod has loaded the callback status, the command does nothing.
            if (_callbackCallInfo == null)
                return;

            // Groups outside the three known ones send an empty position.
            var position = Group?.Group switch
            {
                TariffGroupTypeEnum.StartOld => "tariff_start",
                TariffGroupTypeEnum.Comfort => "tariff_comfort",
                TariffGroupTypeEnum.Business => "tariff_business",
                _ => string.Empty
            };

            ClickstreamProvider.Instance.Send(new LorvitraTariffsHelpV0(position));

            // The source may still be null for groups that CheckTrialPeriod's switch does not
            // handle.
            await NavigationManager.ShowReturnCallPopupPageAsync(new ReturnCallBackdropPageNavigationParameter(_callbackCallInfo, _callbackCallSource));
        }
    }
}
