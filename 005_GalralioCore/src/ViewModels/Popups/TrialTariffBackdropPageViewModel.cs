/*
 * Shows a trial-tariff countdown. On construction it loads the profile, works out when the trial
 * ends and subscribes to a ticking observable that keeps ExpiredTime as a minutes:seconds string
 * of the time left. ApplyCommand sends a clickstream event and closes the overlay. The overlay
 * takes no parameter and returns no data.
 */
using System;
using System.Reactive;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Account;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Services.Platform;
using Galralio.Core.Services.Settings;
using Galralio.Core.Services.TrialPeriodState;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Popups
{
    public class TrialTariffBackdropPageViewModel : BaseOverlayVm<Unit, Unit>
    {
        private readonly IAccountManager _accountManager;
        private readonly ITimeService _timeService;
        private UserTariffDto _currentTariff;
        private IDisposable _intervalDisposable;
        private readonly ISettingsService _settingsService;

        #region Properties

        public ICommand ApplyCommand { get; }

        [Reactive]
        public string ExpiredTime { get; set; }

        [Reactive]
        public TimeSpan? TrialTariffTimeSpan { get; private set; }

        #endregion

        public TrialTariffBackdropPageViewModel(IAccountManager accountManager,
            ITimeService timeService,
            ISettingsService settingsService)
        {
            _accountManager = accountManager;
            _timeService = timeService;
            _settingsService = settingsService;
            ApplyCommand = this.CreateCommandFromTask(ApplyAsync);
            // Starts loading without awaiting it, so the countdown is set up as soon as the view
            // model is built, independent of UpdateData.
            GetData().FireAndForget();
        }

        public override void UpdateData(Unit parameter)
        {
        }

        private Task ApplyAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraTariffsDemoPopupV0("start"));
            return HideAsync();
        }

        private async Task GetData()
        {
            var myProfile = await _accountManager.GetMyProfileAsync();

            _currentTariff = myProfile?.UserTarif;
            var timeService = _timeService.GetLeftover(_currentTariff?.EndDate, myProfile);
            ExpiredTime = timeService?.ToString("mm\\:ss");
            var dayCount = _settingsService.UserInfo?.DayCount ?? 0;
            var now = DateTime.Now;
            // Without a tariff end date the trial is taken to end DayCount days from now; a
            // missing UserInfo gives zero days, so validTo is simply now.
            var validTo = myProfile?.UserTarif?.EndDate ?? now.AddDays(dayCount);

            // Drops any earlier subscription, so that repeated loads don't leave two timers
            // updating the same properties.
            _intervalDisposable?.Dispose();
            _intervalDisposable = BaseCompositionRoot.Container.Resolve<TrialPeriodStateService>()
                ?.Start(validTo, _settingsService.UserInfo)
                .Subscribe(_ =>
                {
                    // Recomputed from the wall clock on each tick; the mm\:ss format drops hours,
                    // so 1 h 5 min 3 s shows as 05:03.
                    TrialTariffTimeSpan = validTo - DateTime.Now;
                    ExpiredTime = $"{TrialTariffTimeSpan:mm\\:ss}";
                });
        }
    }
}
