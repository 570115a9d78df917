/*
 * Provides client and server-adjusted clocks and converts server timestamps to local time. Update
 * derives a client-to-server offset from the times stored in user info, keeping it only when it
 * exceeds two minutes. ServerUtcNow, CheckTimeIsOverOnServer and GetLeftover all use that offset.
 * ToLocalTime applies a manual timezone shift on Android when a user timezone difference is set
 * and the device clock matches UTC, and uses the system conversion otherwise.
 */
using System;
using Dorvira.Clickstream.Generated.Events;
using Serilog;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Logger;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Services.Settings;

namespace Galralio.Core.Services.Platform
{
    public class TimeService : ITimeService
    {
        private readonly TimeSpan _differenceThresholdToUseServerTime = TimeSpan.FromMinutes(2);
        private readonly ILogger _logger;
        private readonly IHProvider _hProvider;
        private TimeSpan _differenceBetweenClientAndServer = TimeSpan.Zero;
        private int? _userTimezoneDiff;
        private bool _timeFixLogged;

        public TimeService()
        {
            _logger = this.Logger();
            _hProvider = HProvider.Shared;
        }

        public DateTimeOffset UtcNow => DateTimeOffset.UtcNow;

        public DateTimeOffset ServerUtcNow => UtcNow.Add(_differenceBetweenClientAndServer);

        public DateTimeOffset Now => DateTimeOffset.Now;

        public void Update(ISettingsService settingsService)
        {
            // Reset first so missing data leaves no stale offset from an earlier call.
            _differenceBetweenClientAndServer = TimeSpan.Zero;
            var serverUtc = settingsService.UserInfo?.ServerTimeUtc;
            var serverUtcRequestedAtClient = settingsService.UserInfo?.ServerTimeUtcRequestedAtClientUtc;

            if (!serverUtc.HasValue || !serverUtcRequestedAtClient.HasValue)
            {
                return;
            }

            TimeSpan? difference = serverUtc - serverUtcRequestedAtClient;
            if (difference is null)
            {
                return;
            }

            // Example: server 12:05:00 and client 12:00:00 give +5 minutes, which is kept; a
            // 90-second gap in either direction is treated as zero.
            _differenceBetweenClientAndServer = difference.Value.Duration() > _differenceThresholdToUseServerTime
                ? difference.Value
                : TimeSpan.Zero;
            
            _logger.Information($"DifferenceBetweenClientAndServer: {_differenceBetweenClientAndServer}");
        }

        public void SetUserTimezoneDiff(int userTimezoneDiff)
        {
            _userTimezoneDiff = userTimezoneDiff;
        }

        public DateTimeOffset ToLocalTime(DateTimeOffset serverTimestamp)
        {
            return ToLocalTimeWithFixForAndroid(serverTimestamp);
        }

        public bool CheckTimeIsOverOnServer(DateTimeOffset? dateTimeOffset)
        {
            if (dateTimeOffset.HasValue)
            {
                // True when the given time is later than server now; null gives false.
                return dateTimeOffset.Value.ToUniversalTime() > ServerUtcNow;
            }

            return false;
        }

        public TimeSpan? GetLeftover(DateTime? clientLocalTimeFromServer, MyProfileDto myProfileDto)
        {
            if (clientLocalTimeFromServer is null)
            {
                return null;
            }

            // Without a profile the device's current offset is used; otherwise the profile's
            // TimeZoneDiff plus Constants.timeZoneDiff, in hours.
            var offset = myProfileDto is null
                ? Now.Offset
                : TimeSpan.FromHours(myProfileDto.TimeZoneDiff + Constants.timeZoneDiff);

            var dateTimeOfferOnClient = new DateTimeOffset(clientLocalTimeFromServer.Value, offset);

            return GetLeftover(dateTimeOfferOnClient);
        }

        public TimeSpan GetLeftover(DateTimeOffset clientLocalTimeFromServer)
        {
            // Positive while the time lies ahead of server now, negative once it has passed.
            return clientLocalTimeFromServer.ToUniversalTime() - ServerUtcNow;
        }

        private DateTimeOffset ToLocalTimeWithFixForAndroid(DateTimeOffset dateTimeOffset)
        {
            void LogTimeFix(TimeSpan utcDiff)
            {
                if (!_timeFixLogged)
                {
                    // Set before sending, so the event and the log entry happen once per service
                    // instance.
                    _timeFixLogged = true;
                    ClickstreamProvider.Instance.Send(new LorvitraDeviceTimeDiffV1(utcDiff.Milliseconds));
                    _logger.Information($"Time fixed for Android. UTC difference: {utcDiff}. OSVersion: {_hProvider.OSVersion}");
                }
            }
            
            if ((_userTimezoneDiff is not null)
                && (_hProvider.DevicePlatform == HDevicePlatform.Android))
            {
                // Close to zero when the device's local time equals UTC.
                var difference = UtcNow.UtcDateTime - Now.LocalDateTime;

                // Example: with a stored difference of 2, the timestamp moves by 2 plus
                // Constants.timeZoneDiff hours. AddHours keeps the original offset and moves only
                // the clock time. A stored difference of -3 is excluded.
                if (difference.Duration() < TimeSpan.FromSeconds(1) && _userTimezoneDiff.Value != -3)
                {
                    LogTimeFix(difference);
                    return dateTimeOffset.AddHours(_userTimezoneDiff.Value + Constants.timeZoneDiff);
                }
            }

            return dateTimeOffset.ToLocalTime();
        }
    }
}
