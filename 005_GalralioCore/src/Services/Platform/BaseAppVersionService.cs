/*
 * Base for services that decide whether the app must be force-updated by comparing the running
 * version with a minimum version. CheckNeedUpdate returns true only when all of these hold: the
 * build is not debug, the current version is below the minimum, and at least 20 minutes have
 * passed since the last true result. On a true result it stores the time in settings and sends an
 * analytics event. Subclasses implement CheckAndRequestUpdateAsync.
 */
using System;
using System.Threading.Tasks;
using Dorvira.Clickstream.Generated.Events;
using Serilog;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Logger;
using Galralio.Core.Extensions;
using Galralio.Core.Models;
using Galralio.Core.Services.Settings;

namespace Galralio.Core.Services.Platform
{
    /// <summary>
    ///     Базовый класс для сервиса работы с версией апликации
    /// </summary>
    public abstract class BaseAppVersionService : IAppVersionService
    {
        private const string LastUpdateSettingsKey = "AppVersionLastUpdate";
        private readonly TimeSpan _appUpdatePeriod = TimeSpan.FromMinutes(20);
        private readonly ISettingsService _settings;
        private readonly string _currentVersionStr;
        protected Version currentVersion;
        protected ILogger logger;

        protected BaseAppVersionService(ISettingsService settings)
        {
            logger = this.Logger();
            _settings = settings;

            _currentVersionStr = HProvider.Shared.AppVersion;

            // If the app version cannot be parsed, currentVersion stays null and CheckNeedUpdate
            // logs an error and returns false.
            if (_currentVersionStr.TryParseVersion(out Version version))
            {
                currentVersion = version;
            }
        }

        public abstract Task CheckAndRequestUpdateAsync(IMinAppVersion minAppVersion);

        protected bool CheckNeedUpdate(string minAppVersion)
        {
            // Debug builds never report a needed update.
            if (HProvider.Shared.IsDebug)
            {
                return false;
            }

            if (currentVersion is null || !minAppVersion.TryParseVersion(out Version minAppVer))
            {
                logger.Error("Can't parse minAppVersion: {Min} or current: current {Current}", minAppVersion, _currentVersionStr);
                return false;
            }

            bool outdatedVersion = minAppVer > currentVersion;
            var lastUpdate = _settings.GetDateTime(LastUpdateSettingsKey);
            // With no stored time, DateTime.MinValue makes the period count as expired. Example: a
            // stored time of 10:00 UTC gives false until 10:20 UTC.
            bool updatePeriodExpired =
                (lastUpdate ?? DateTime.MinValue).Add(_appUpdatePeriod) <= DateTime.UtcNow;
            bool needUpdate = outdatedVersion && updatePeriodExpired;

            logger.InformationEx($"{nameof(outdatedVersion)} {outdatedVersion}");
            logger.InformationEx($"{nameof(updatePeriodExpired)} {updatePeriodExpired}");
            logger.InformationEx($"{nameof(lastUpdate)} {lastUpdate}");
            logger.InformationEx($"{nameof(needUpdate)} {needUpdate}");

            // The time is stored only on a true result, so the 20-minute spacing is measured
            // between force-update results, not between checks.
            if (needUpdate)
            {
                _settings.SetDateTime(LastUpdateSettingsKey, DateTime.UtcNow);
                ClickstreamProvider.Instance.Send(new LorvitraSystemForceUpdateV1(true, null));
            }

            return needUpdate;
        }
    }
}
