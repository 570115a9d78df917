/*
 * Drives the home screen's tariff tile and picks one of three layouts. The public UpdateDataAsync
 * loads the profile and then the tariff list, keeping that list response in _newTariffsResponse.
 * The layouts are an offer to try the trial tariff, an active trial with a live countdown, or the
 * regular paid, free or ungrouped tariff. The countdown subscription lives in _intervalDisposable
 * and is disposed on every refresh, on sign-out, on expiry and on Dispose. The command reads
 * CanApplyTrialTariff and _isTrialTariff from the last refresh to choose where to navigate.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Client;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Account;
using Galralio.Core.Managers.Tariffs;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Models.RestResponses.Tariffs;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Settings;
using Galralio.Core.Services.TrialPeriodState;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Tariffs;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Home.Sections
{
    public class TariffStatusSectionViewModel : BaseViewModel
    {
        /// <summary>
        /// Row span is 4 only for the free tariff; every other layout uses 3.
        /// </summary>
        private const int SmallRowSpanCount = 3;
        private const int BigRowSpanCount = 4;
        private const double SmallFontSize = 16;
        private const double DefaultHintFontSize = 12;
        private const double TrialHintFontSize = 11;
        /// <summary>
        /// A user whose TariffId equals this value is treated as being on the running trial tariff.
        /// </summary>
        private const int BusinessDemoTariffId = 36;

        private readonly IAccountManager _accountManager;
        private readonly ISettingsService _settingsService;
        private readonly ITariffsManager _tariffsManager;
        /// <summary>
        /// Set on each refresh and read by the command; it stays false until the first
        /// UpdateDataAsync completes.
        /// </summary>
        private bool _isTrialTariff;

        /// <summary>
        /// Handle for the trial countdown; it is null when no countdown runs or when the timer
        /// service could not be resolved.
        /// </summary>
        private IDisposable _intervalDisposable;
        /// <summary>
        /// Kept only so CanApplyTrialTariff can be read after the tariff lookup.
        /// </summary>
        private NewTariffsResponse _newTariffsResponse;

        public TariffStatusSectionViewModel(IAccountManager accountManager,
            ISettingsService settingsService, ITariffsManager tariffsManager)
        {
            // These defaults are shown until the first refresh assigns real values.
            Hint = string.Empty;
            TrialTariffHint = string.Empty;
            HintFontSize = DefaultHintFontSize;

            RowSpanCount = SmallRowSpanCount;
            FontSize = SmallFontSize;

            _accountManager = accountManager;
            _settingsService = settingsService;
            _tariffsManager = tariffsManager;

            // The container may return null, which is why the subscription below uses a
            // null-conditional call.
            var authService = BaseCompositionRoot.Container.Resolve<IAuthorizationService>();
            OpenCurrentTariffPageCommand = this.CreateCommandFromTask(OpenCurrentTariffPageAsync, null, true,
                true, false, 500);

            CurrentTariffColor = CoreColors.TariffComfortColor;
            CurrentTariffTextColor = CoreColors.WhiteColor;

            CurrentIconPercent = "ic_percent";
            CurrentIconNewbie = "ic_newbie_training";
            CurrentIconArrowRight = "ic_arrow_right";

            // Built once from the free-tariff state at construction and never rebuilt when the
            // data refreshes.
            SubscriptionSection = new SubscriptionStatusSectionViewModel(!settingsService.IsFreeTariff());

            authService?.UserInfoObservable.Subscribe(userInfo =>
            {
                // A null user info means sign-out, so the trial countdown stops.
                if (userInfo == null) _intervalDisposable?.Dispose();
            }).DisposeWith(SubscriptionDisposables);

            TrialTariffName = "Попробовать бесплатно";
            // Read only once here; later refreshes do not update it.
            IsPurchaseEnable = _settingsService.UserInfo.IsPurchaseEnable();
        }

        /// <summary>
        ///     Обработчик нажатия на кнопку перехода к текущему тарифу
        /// </summary>
        public ICommand OpenCurrentTariffPageCommand { get; }

        [Reactive] public Color CurrentTariffColor { get; private set; }

        [Reactive] public Color CurrentTariffTextColor { get; private set; }

        [Reactive] public string CurrentIconPercent { get; private set; }

        [Reactive] public string CurrentIconNewbie { get; private set; }

        [Reactive] public string CurrentIconArrowRight { get; private set; }

        [Reactive] public string CurrentTariffName { get; private set; }

        [Reactive] public string CurrentTariffNameFormatted { get; private set; }

        [Reactive] public string TrialTariffName { get; private set; }

        [Reactive] public string CurrentTariffPeriod { get; private set; }

        [Reactive] public bool IsFreeTariff { get; private set; }

        [Reactive] public bool IsPostponedPublicationVisible { get; private set; }

        [Reactive]
        public bool IsTrialPeriodState { get; private set; }

        [Reactive]
        public bool CanApplyTrialTariff { get; private set; }

        [Reactive]
        public bool IsTrialTariffOrCanApply { get; set; }

        [Reactive] public bool IsPurchaseEnable { get; set; }

        [Reactive]
        public bool IsTrialTariff { get; private set; }

        [Reactive]
        public TimeSpan? TrialTariffTimeSpan { get; private set; }

        [Reactive]
        public string Hint { get; private set; }

        [Reactive]
        public string TrialTariffHint { get; private set; }

        [Reactive]
        public double HintFontSize { get; private set; }

        public bool IsHomePage { get; set; }
        /// <summary>
        /// Optional factory that the click handler invokes at click time; when it is null, only the
        /// fixed event is sent.
        /// </summary>
        public Func<IClickstreamEvent> ClickStreamEventClickOnCurrentTariff { get; set; }
        [Reactive] public int RowSpanCount { get; private set; }

        [Reactive] public double FontSize { get; private set; }

        public SubscriptionStatusSectionViewModel SubscriptionSection { get; }

        /// <summary>
        /// Fetches the profile first because the private overload needs both the stored user info
        /// and the profile.
        /// </summary>
        public async Task UpdateDataAsync()
        {
            var profile = await _accountManager.GetMyProfileAsync();
            await UpdateDataAsync(_settingsService.UserInfo, profile);
        }

        protected override void Dispose(bool isDisposing)
        {
            // Stops the countdown so its callback no longer writes to this view model after
            // disposal.
            if (isDisposing) _intervalDisposable?.Dispose();
            base.Dispose(isDisposing);
        }

        private async Task UpdateDataAsync(UserInfoModelDto userInfo, MyProfileDto userProfile)
        {
            // Disposing first ensures a refresh never leaves two countdowns running.
            _intervalDisposable?.Dispose();
            // Missing user info is treated as tariff id 0.
            var tariffId = userInfo?.TariffId ?? 0;
            var (tariffGroup, currentTariff) = await FillNewTariffAsync(tariffId);
            // When the tariff response is null, the trial offer is not shown.
            CanApplyTrialTariff = _newTariffsResponse?.CanApplyDemoPeriod ?? false;
            var isFreeTariff = ConstUtils.IsFreeTariff(userInfo);
            IsFreeTariff = isFreeTariff;
            _isTrialTariff = tariffId == BusinessDemoTariffId;

            // Trial offer layout: the user may start the trial but is not on it yet, so the method
            // returns early and skips the hint and period logic.
            if (CanApplyTrialTariff && !_isTrialTariff)
            {
                RowSpanCount = SmallRowSpanCount;
                FontSize = SmallFontSize;

                FillCurrentTariffName(string.Empty, true);
                CurrentTariffColor = CoreColors.BgControlDefault;
                CurrentTariffTextColor = CoreColors.TextPrimary;

                CurrentIconArrowRight = "ic_arrow_right2";
                CurrentIconPercent = "ic_percent2";
                CurrentIconNewbie = "ic_newbie_training2";
                CurrentTariffPeriod = "Тариф активируется на 15 мин";
                TrialTariffHint = "Попробовать бесплатно тариф «Бизнес»";
                HintFontSize = TrialHintFontSize;
                IsTrialTariffOrCanApply = CanApplyTrialTariff;
                // Without user info, the previous visibility value is kept.
                if (userInfo != null)
                    IsPostponedPublicationVisible = userInfo.DelayOn;
                return;
            }

            var daysLeft = userInfo?.DayCount ?? 0;
            // Null when the profile is missing, and treated below as having no deferred tariffs.
            var deferreds = userProfile?.DeferredTariffs.VerifyToArray().Any();
            var showHint = ConstUtils.IsOneDayAndMoreTariff(currentTariff?.Type);
            var isFreeTariffId = userInfo?.TariffId == 0;
            // Example: a paid tariff of a one-day-or-longer type with no deferred tariffs shows
            // the warning at DayCount 3 and stays empty at DayCount 4.
            Hint = isFreeTariffId == false && _isTrialTariff == false && showHint && !(deferreds ?? false) &&
                   daysLeft <= 3
                ? "Скоро закончится!"
                : string.Empty;
            var now = DateTime.Now;
            // Without a profile end date, the end is estimated as now plus the remaining day
            // count; with DayCount 0 that is the current moment.
            var validTo = userProfile?.UserTarif?.EndDate ?? now.AddDays(daysLeft);
            IsTrialTariffOrCanApply = _isTrialTariff;
            IsTrialTariff = _isTrialTariff;
            if (_isTrialTariff)
            {
                HintFontSize = DefaultHintFontSize;
                RowSpanCount = SmallRowSpanCount;
                FontSize = SmallFontSize;
                IsPostponedPublicationVisible = false;
                TrialTariffName = "Тариф активирован";
                IsTrialPeriodState = true;

                FillCurrentTariffName(string.Empty, false);
                CurrentTariffColor = CoreColors.TariffBusinessColor;
                CurrentTariffTextColor = CoreColors.WhiteColor;

                CurrentIconArrowRight = "ic_arrow_right";
                CurrentIconPercent = "ic_percent";
                CurrentIconNewbie = "ic_newbie_training";

                _intervalDisposable?.Dispose();
                var timerService = BaseCompositionRoot.Container.Resolve<TrialPeriodStateService>();
                // Each tick recomputes the remaining time from validTo, so the display stays
                // accurate whatever the tick rate.
                _intervalDisposable = timerService?.Start(validTo, userInfo).Subscribe(_ =>
                {
                    TrialTariffTimeSpan = validTo - DateTime.Now;

                    // After expiry the countdown stops and the hint clears, but
                    // CurrentTariffPeriod keeps its last text.
                    if (TrialTariffTimeSpan <= TimeSpan.Zero)
                    {
                        _intervalDisposable?.Dispose();
                        TrialTariffHint = string.Empty;

                        return;
                    }

                    // The mm:ss format shows only the minutes component, so 1h05m00s is displayed
                    // as 05:00.
                    CurrentTariffPeriod = TrialTariffHint =
                        $@"Истечет через {TrialTariffTimeSpan:mm\:ss}";
                });

                return;
            }

            IsTrialTariffOrCanApply = false;
            IsTrialPeriodState = false;
            TrialTariffHint = string.Empty;

            // Both trial branches have returned by this point, so _isTrialTariff is always false
            // here.
            var finishTime = ConstUtils.MakeValidTo(validTo, _isTrialTariff);
            CurrentTariffPeriod = isFreeTariff ? string.Empty : $"до {finishTime}";

            var now2 = DateTime.Now;
            // The difference is measured from today's midnight, so Days is 1 whenever validTo
            // falls on tomorrow's date. For example, at 10:00 an end of tomorrow 18:00 gives
            // 1.18:00. The grouped-tariff branch below overwrites this text.
            var v = validTo - now2.Date;
            if (v.Days == 1)
                CurrentTariffPeriod = "закончится завтра";
            // Free layout: the title comes from the server description and falls back to the
            // default name when it is null.
            if (isFreeTariff)
            {
                RowSpanCount = BigRowSpanCount;
                FontSize = SmallFontSize;
                var description = await _tariffsManager.GetFreeTariffDescriptionAsync();
                FillCurrentTariffName(description?.Title ?? "Бесплатный", true);
                CurrentTariffColor = CoreColors.BgControlDefault;
                CurrentTariffTextColor = CoreColors.TextPrimary;
                CurrentIconPercent = "ic_percent2";
                CurrentIconNewbie = "ic_newbie_training2";
                CurrentIconArrowRight = "ic_arrow_right2";
                if (userInfo != null)
                    IsPostponedPublicationVisible = userInfo.DelayOn;
            }

            // By this point IsTrialPeriodState and CanApplyTrialTariff are both false, so this
            // branch effectively runs for any non-free tariff.
            if (!IsTrialPeriodState && !CanApplyTrialTariff && !isFreeTariff)
            {
                RowSpanCount = SmallRowSpanCount;
                FontSize = SmallFontSize;
                IsPostponedPublicationVisible = false;
            }

            // A paid tariff that has no group in the tariff list gets the fixed legacy colour and
            // the name from the profile.
            if (tariffGroup == null && !isFreeTariff)
            {
                CurrentTariffColor = CoreColors.TariffOldColor;
                CurrentTariffTextColor = CoreColors.WhiteColor;
                CurrentIconPercent = "ic_percent";
                CurrentIconNewbie = "ic_newbie_training";
                CurrentIconArrowRight = "ic_arrow_right";

                FillCurrentTariffName(userProfile?.UserTarif?.TariffName ?? string.Empty, true);
            }
            else if (tariffGroup != null)
            {
                var isOneDayTariff = ConstUtils.IsOneDayTariff(currentTariff?.Type);
                // Prefers the profile end date again; without one, the estimate from above is
                // kept.
                validTo = userProfile?.UserTarif?.EndDate ?? validTo;
                // Because _isTrialTariff is false here, only the one-day tariff type changes this
                // flag.
                var needSkipTimeFormat = isOneDayTariff || _isTrialTariff;
                finishTime = ConstUtils.MakeValidTo(validTo, needSkipTimeFormat);
                CurrentTariffPeriod = $"до {finishTime}";
                FillCurrentTariffName(tariffGroup.Name ?? string.Empty, true);
                var group = tariffGroup.Group;
                // Without a group value, the colours and icons from earlier steps or the previous
                // refresh remain.
                if (group == null) return;
                // Only the background colour from the group data is used.
                var (_, _, backgroundColor, _) = group.Value.GetTariffGroupData();
                CurrentTariffColor = backgroundColor;
                CurrentTariffTextColor = CoreColors.WhiteColor;
                CurrentIconPercent = "ic_percent";
                CurrentIconNewbie = "ic_newbie_training";
                CurrentIconArrowRight = "ic_arrow_right";
            }

            // Sets the raw and display names together; the prefix is added only when needFormat is
            // true, and the active trial passes false.
            void FillCurrentTariffName(string tariffName, bool needFormat)
            {
                CurrentTariffName = tariffName;
                CurrentTariffNameFormatted = needFormat ? "Тариф " + tariffName : tariffName;
            }
        }

        /// <summary>
        /// Besides returning the current group and tariff, it stores the response as a side effect;
        /// when the response is null it returns a pair of nulls.
        /// </summary>
        private async Task<(NewTariffsGroupModel, NewTariffModel)> FillNewTariffAsync(int tariffId)
        {
            var response =
                await _accountManager.GetNewTariffsAsync(false);

            _newTariffsResponse = response;
            return _newTariffsResponse?.GetCurrentTariffInfo(tariffId) ?? (null, null);
        }

        /// <summary>
        ///     Обработчик перехода на страницу тарифов
        /// </summary>
        private async Task OpenCurrentTariffPageAsync()
        {
            // Uses the same condition as the trial offer layout, so a tap on the offer opens the
            // trial page without sending clickstream events.
            if (CanApplyTrialTariff && !_isTrialTariff)
            {
                await NavigationManager.NavigateAsync<FreeBusinessTariffPageViewModel>();
                return;
            }

            // The caller-supplied event, when present, is sent before the fixed event.
            if (ClickStreamEventClickOnCurrentTariff != null)
                ClickstreamProvider.Instance.Send(ClickStreamEventClickOnCurrentTariff.Invoke());
            ClickstreamProvider.Instance.Send(new LorvitraMainTariffV1(null));

            await NavigationManager.ShowCurrentTariffPageAsync();
        }
    }
}
