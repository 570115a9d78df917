/*
 * Process-wide singleton that handles the device push token and incoming or opened pushes. Setting
 * CurrentToken or calling EnableNotifications goes through RegisterToken, which registers or
 * unregisters the token with the mobile manager. Nothing is sent until EnableNotifications has run
 * once. Received and opened pushes update server-side message state and the app badge. On Android
 * the badge count is fetched again; on other platforms it is raised or lowered locally. Opened
 * pushes also follow their link and send a click analytics event. Services are resolved from the
 * container on first use, and async work is started fire-and-forget.
 */
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Logger;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Managers.Notifications;
using Galralio.Core.Navigation;
using Galralio.Core.Services.Platform;
using Galralio.Core.Services.Settings;
using Serilog;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reactive;
using System.Reactive.Subjects;
using System.Text.Json;
using System.Threading.Tasks;
using Galralio.Core.Models.Dto.Notifications;

namespace Galralio.Core.Common.Helpers
{
    public class NotificationHelper
    {
        public static NotificationHelper Instance { get; } = new NotificationHelper();

        /// <summary>
        /// A BehaviorSubject gives new subscribers a value at once, even before any push has
        /// arrived.
        /// </summary>
        public BehaviorSubject<Unit> IsPushReceived { get; private set; } = new(Unit.Default);

        private NotificationHelper()
        {
            _logger = this.Logger();
        }
        
        private readonly ILogger _logger;
        private volatile string _currentToken;
        private volatile bool _isEnable;
        /// <summary>
        /// Stays false until the first EnableNotifications call, which keeps token changes from
        /// reaching the mobile manager before then.
        /// </summary>
        private volatile bool _isInit;

        private INavigationManager _navigationManager;
        private IMobileManager _mobileManager;

        /// <summary>
        /// Each Lazy resolves once and caches whatever Resolve returns, so callers null-check
        /// .Value.
        /// </summary>
        private readonly Lazy<INotificationsHelper> _notificationsHelper = new (() => BaseCompositionRoot.Container.Resolve<INotificationsHelper>());
        private readonly Lazy<ISettingsService> _settingsService = new (() => BaseCompositionRoot.Container.Resolve<ISettingsService>());
        private readonly Lazy<INotificationsManager> _notificationsManager = new (() => BaseCompositionRoot.Container.Resolve<INotificationsManager>());

        public string CurrentToken
        {
            get => _currentToken;
            // Registration uses the last value passed to EnableNotifications, and does nothing
            // before the first call.
            set
            {
                _currentToken = value;
                RegisterToken(_currentToken, _isEnable);
            }
        }

        /// <summary>
        /// Passing false unregisters the stored token. Passing true registers it if it is not
        /// blank.
        /// </summary>
        public void EnableNotifications(bool enable)
        {
            _isInit = true;
            _isEnable = enable;
            RegisterToken(CurrentToken, enable);
        }

        public void ProcessNotificationReceived(IDictionary<string, string> data)
        {
            // Emitted before any settings check, so subscribers see every received push.
            IsPushReceived.OnNext(Unit.Default);
            RegisterNotification(data, false).FireAndForget();
            
            var settings = _settingsService.Value;
            var notificationsHelper = _notificationsHelper.Value;
            
            if (settings == null || notificationsHelper == null)
                return;
            
            // Badge changes happen only when the user's ShowBadge setting is true. On Android the
            // early return skips the local count.
            if (settings.UserInfo?.ShowBadge == true)
            {
                if (HProvider.Shared.DevicePlatform == HDevicePlatform.Android)
                {
                    SetBadgeAsync().FireAndForget();
                    return;
                }
                
                // On other platforms, only pushes with a non-blank alert title or body raise the
                // badge by one.
                if (IsPushStub(data))
                    notificationsHelper.IncreaseBadge();
            }
        }

        public void ProcessNotificationOpened(IDictionary<string, string> data)
        {
            ProcessNotificationEvent(data, "open_link", "open_link_destination", "open_link_analytics").FireAndForget();
            RegisterNotification(data, true).FireAndForget();
            
            var settings = _settingsService.Value;
            var notificationsHelper = _notificationsHelper.Value;
            
            if (settings == null || notificationsHelper == null)
                return;
            
            if (settings.UserInfo?.ShowBadge == true)
            {
                if (HProvider.Shared.DevicePlatform == HDevicePlatform.Android)
                {
                    SetBadgeAsync().FireAndForget();
                    return;
                }
                
                // Opening a push lowers the local badge by one on non-Android platforms.
                notificationsHelper.DecreaseBadge();
            }
        }

        /// <summary>
        /// If ShowBadge is on, the badge is set to the fetched count, or 0 when the response is
        /// null. Otherwise the badge is cleared to 0.
        /// </summary>
        public async Task SetBadgeAsync()
        {
            var notificationManager = _notificationsManager.Value;
            if (notificationManager == null)
                return;
            
            if (_settingsService.Value?.UserInfo?.ShowBadge == true)
            {
                var notificationCount = await notificationManager.GetHubBadgeAsync();
                _notificationsHelper?.Value?.SetBadge(notificationCount?.Badge ?? 0);
            }
            else
            {
                _notificationsHelper?.Value?.SetBadge(0);
            }
        }

        private bool IsPushStub(IDictionary<string, string> data)
        {
            return !data.IsNullOrEmpty() && (!string.IsNullOrWhiteSpace(data.GetStringValue("aps.alert.title")) || !string.IsNullOrWhiteSpace(data.GetStringValue("aps.alert.body")));
        }

        private void RegisterToken(string token, bool enable)
        {
            // ??= keeps a resolved manager. If Resolve returns null, it is tried again on the next
            // call.
            _mobileManager ??= BaseCompositionRoot.Container.Resolve<IMobileManager>();

            if(!_isInit || _mobileManager == null)
                return;
            
            // When disabled the token becomes null, so the else branch runs only when enabled with
            // a non-blank token.
            token = !enable ? null : token;
            
            if (!enable || string.IsNullOrWhiteSpace(token))
            {
                // Unregisters the stored CurrentToken, not the local token, which may already have
                // been set to null.
                _mobileManager.UnregisterTokenAsync(CurrentToken).FireAndForget();
            }
            else
            {
                _logger.Information($"RegisterToken: {token}");
                
                _mobileManager.RegisterTokenAsync(token, HProvider.Shared.DevicePlatform, HProvider.Shared.AppBuild).FireAndForget();
            }
        }

        private async Task ProcessNotificationEvent(IDictionary<string, string> data, string linkKey, string linkDestinationKey, string linkAnalyticsKey)
        {
            // The analytics event is sent even when link handling returned false, because the
            // inner method catches its own exceptions.
            var success = await ProcessNotificationEvent(data, linkKey, linkDestinationKey);
            ClickstreamProvider.Instance.Send(new LorvitraPushClickV1(data?.GetStringValue(linkAnalyticsKey)));
            _logger.InformationEx("Notification process success:{Success}\n{Notification}", success, data.ToText());
        }

        private async Task<bool> ProcessNotificationEvent(IDictionary<string, string> data, string linkKey, string linkDestinationKey)
        {
            // Null or empty data returns false before any service is resolved.
            if(data.IsNullOrEmpty())
                return false;

            try
            {
                // Assigned here before GetOpenLinkTask's handlers use it.
                _navigationManager ??= BaseCompositionRoot.Container.Resolve<INavigationManager>();

                data.ToLowerInvariant();

                var link = data.GetStringValue(linkKey);
                _logger.Information($"Notification link: {link}");

                // Only URLs, deep links or phone numbers are followed. Anything else returns false
                // without navigating.
                if (!link.IsUrl() && !link.IsDeepLink() && !link.IsPhone())
                    return false;

                // The destination value picks the handler, and the web view title defaults to an
                // empty string.
                await GetOpenLinkTask(data.GetStringValue(linkDestinationKey))((link, data.GetStringValue("webview_title") ?? string.Empty));

                return true;
            }
            catch (Exception exception)
            {
                // Errors are logged and turned into false, so the outer method still sends
                // analytics.
                _logger.Error(exception, nameof(ProcessNotificationEvent));
                return false;
            }
        }

        private async Task RegisterNotification(IDictionary<string, string> data, bool isOpen)
        {
            // Pushes with this sender value are acknowledged through their own links instead of
            // the push_guid path.
            if(data?.GetStringValue("sender") == "altcraft")
            {
                await RegisterAltcraftNotification(data, isOpen);
                return;
            }
            
            // Only opened pushes with a push_guid that parses as a GUID are marked as read.
            if (isOpen && data != null && data.TryGetGuidValue("push_guid", out var guid))
            {
                var notificationManager = _notificationsManager.Value;
                if(notificationManager != null)
                    await notificationManager.MakeMessageAsReadAsync(guid.Value);
            }
        }
        
        private async Task RegisterAltcraftNotification(IDictionary<string, string> data, bool isOpen)
        {
            var hubLink = data?.GetStringValue("hub_link");
            
            if(string.IsNullOrWhiteSpace(hubLink))
                return;

            try
            {
                // hub_link holds a JSON object of strings. Its "open" or "ack" entry is the URL
                // requested, depending on isOpen.
                var altcraftData = JsonSerializer.Deserialize<IDictionary<string, string>>(hubLink, Json.JsonSettings);
            
                var actionLink = altcraftData?.GetStringValue(isOpen ? "open" : "ack");
            
                if(string.IsNullOrWhiteSpace(actionLink))
                    return;
            
                using var http = new HttpClient();
                // The response is not inspected. Failures land in the catch and are only logged.
                await http.GetAsync(actionLink);
            }
            catch (Exception exception)
            {
                _logger.Error(exception, nameof(RegisterAltcraftNotification));
            }
        }

        private Func<(string url, string title), Task> GetOpenLinkTask(string linkDestination)
        {
            // The destination is matched case-insensitively, and null falls to the default
            // handler.
            return linkDestination?.ToLowerInvariant() switch
            {
                "webview" => async link =>
                {
                    // Waits for navigation to finish starting up, and shows the web view only if
                    // that task's result is true.
                    if(await _navigationManager.InitTaskCompletionSource.Task)
                        await _navigationManager.ShowWebViewsAsync(link.title, link.url, NavigationType.Push);
                },
                "phone" => async link =>
                {
                    if (!link.url.IsPhone())
                        return;
                
                    await HProvider.Shared.LauncherOpenAsync(link.url);
                },
                _ => async link =>
                {
                    // Deep links wait for navigation start-up and are dropped if it completed with
                    // false. Other links open at once.
                    if (link.url.IsDeepLink() && !await _navigationManager.InitTaskCompletionSource.Task)
                        return;
                
                    await HProvider.Shared.LauncherOpenAsync(link.url);
                },
            };
        }
    }
}
