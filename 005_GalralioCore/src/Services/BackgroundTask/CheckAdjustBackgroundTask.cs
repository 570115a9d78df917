/*
 * Every five seconds this sends the installation, device, adjust and advertising ids to the mobile
 * manager through SetInstallation. It stops polling after the first call that returns true. Ticks
 * that run before the adjust id exists do nothing, so the task waits until one appears.
 */
using System;
using System.Threading.Tasks;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Services.BackgroundTask.Base;
using Galralio.Core.Services.Platform;
using Galralio.Core.Services.Settings;

namespace Galralio.Core.Services.BackgroundTask
{
    public class CheckAdjustBackgroundTask : Base.BackgroundTask
    {
        private const int IntervalInSeconds = 5;
        private readonly IMobileManager _mobileManager;
        private readonly ISettingsService _settingsService;
        private readonly IAdjustAnalyticsService _adjustService;
        private readonly IPlatformHelper _platformHelper;

        /// <summary>
        /// Dependencies are resolved from the shared container rather than injected, so the
        /// composition root must be built before this task is constructed.
        /// </summary>
        public CheckAdjustBackgroundTask()
        {
            _mobileManager = BaseCompositionRoot.Container.Resolve<IMobileManager>();
            _settingsService = BaseCompositionRoot.Container.Resolve<ISettingsService>();
            _adjustService = BaseCompositionRoot.Container.Resolve<IAdjustAnalyticsService>();
            _platformHelper = BaseCompositionRoot.Container.Resolve<IPlatformHelper>();
        }

        protected override TimeSpan Interval => TimeSpan.FromSeconds(IntervalInSeconds);

        protected override async Task ExecuteAsync()
        {
            var adjustId = _adjustService.AdjustId;
            // A null id means analytics has not produced one yet; the tick returns without calling
            // the server, and a later tick retries.
            if (adjustId == null)
                return;
            
            var installationId = _settingsService.InstallationId;
            var deviceId = _settingsService.DeviceId;
            var advertisingId = await _platformHelper.GetAdvertisingIdAsync();
            var result = await _mobileManager.SetInstallation(installationId, deviceId, adjustId, advertisingId);
            // On false the task keeps running and resends all four ids on the next tick.
            if (result)
                Stop();
        }
    }
}
