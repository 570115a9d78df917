/*
 * Builds a diagnostics settings screen that shows device, installation, analytics and advertising
 * identifiers and the construction time, and exposes commands to clear caches, share logs, copy
 * identifiers and switch the search feed view. All wiring happens in the constructor. Cache
 * clearing and log sharing are always available. The crash-test and push-token commands exist only
 * when the rights service enables dev tools. Everything else exists only when dev tools are on or
 * the stored base host differs from the main host. In that case BaseHost and AuctionBaseHost are
 * editable reactive properties whose changes flow back into the settings service through throttled
 * subscriptions held in SubscriptionDisposables.
 */
using System;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Helpers;
using Galralio.Core.Common.Logger;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Account;
using Galralio.Core.Managers.Search;
using Galralio.Core.Services.Cache;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.FileProvider;
using Galralio.Core.Services.Platform;
using Galralio.Core.Services.Rights;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.Reactive.Disposables;

namespace Galralio.Core.ViewModels.Settings
{
    public class HiddenSettingsPageViewModel : BasePageViewModel
    {
        private readonly IDialogsService _dialogsService;
        private readonly IPlatformImageCache _imageCache;
        private readonly IFileProvider _provider;
        private readonly ICacheService _cacheService;
        private readonly IAccountManager _accountManager;
        private readonly ISearchManager _searchManager;
        private readonly IAdjustAnalyticsService _adjustService;
        private readonly IPlatformHelper _platformHelper;
        private readonly ISettingsService _settingsService;

        public HiddenSettingsPageViewModel(
            IFileProvider provider,
            IRightsService rightsService,
            ISettingsService settingsService,
            IAdjustAnalyticsService adjustService,
            IDialogsService dialogsService,
            IPlatformImageCache imageCache,
            ICacheService cacheService,
            IAccountManager accountManager,
            ISearchManager searchManager,
            IPlatformHelper platformHelper)
        {
            // Set first because FillAdvertisingIdAsync runs only past the dev-host check, so on an
            // early return the view gets this empty string instead of null.
            AdvertisingId = string.Empty;
            _provider = provider;
            _dialogsService = dialogsService;
            _imageCache = imageCache;
            _cacheService = cacheService;
            _accountManager = accountManager;
            _searchManager = searchManager;
            _adjustService = adjustService;
            _platformHelper = platformHelper;
            _settingsService = settingsService;

            // The display strings are composed once with a label prefix and do not follow later
            // changes in the services; the Copy commands read the raw values again instead.
            DeviceId = "DeviceId: " + settingsService.DeviceId;
            InstallationId = "InstallationId: " + settingsService.InstallationId;
            AdjustId = "AdjustId: " + adjustService.AdjustId;
            // The round-trip "O" format gives local time with fractional seconds and the UTC
            // offset, frozen at construction.
            CurrentTime = $"{nameof(CurrentTime)}: {DateTimeOffset.Now:O}";
            DevToolsIsEnable = rightsService.DevToolsIsEnable;

            ClearCacheCommand = this.CreateCommandFromAction(ClearCache);
            ShareLogsCommand = this.CreateCommandFromTask(LoggerConfig.ShareZipLog);

            // When dev tools are off, these two commands stay null.
            if (DevToolsIsEnable)
            {
                TestAppCrashCommand = this.CreateCommandFromAction(TestAppCrash);
                CopyPushNotificationTokenCommand = this.CreateCommandFromAction(CopyPushNotificationToken);
            }

            // The comparison with the main host is exact, so any other string keeps the dev-host
            // section visible even with dev tools off. For example, the same host stored without
            // its trailing slash counts as non-main.
            DevHostIsEnable = DevToolsIsEnable || settingsService.BaseHost != "https://app.example/";
            if (!DevHostIsEnable)
            {
                // Returning here leaves BaseHost, AuctionBaseHost and every command below null,
                // and skips both subscriptions and the advertising-id lookup.
                return;
            }

            // Assigned before subscribing, so the first value WhenAnyValue replays is the stored
            // host, which Skip(1) then drops.
            BaseHost = settingsService.BaseHost;

            SetHostToDevCommand = this.CreateCommandFromAction(() => { BaseHost = "https://dev.app.example/"; });
            SetHostToMainCommand = this.CreateCommandFromAction(() => { BaseHost = "https://app.example/"; });

            // Skip(1) keeps the replayed initial value from being written back. Throttle writes
            // only after 300 ms without a change, so typing a host character by character ends in
            // one settings write with the final text. Disposal with the page's subscription set
            // ends the writes.
            this.WhenAnyValue(property => property.BaseHost)
                .Skip(1)
                .Throttle(TimeSpan.FromMilliseconds(300))
                .Subscribe(val => settingsService.BaseHost = val)
                .DisposeWith(SubscriptionDisposables);

            CopyAdjustIdCommand = this.CreateCommandFromTask(CopyAdjustId);
            CopyAdvertisingIdCommand = this.CreateCommandFromTask(CopyAdvertisingId);
            CopyDeviceIdCommand = this.CreateCommandFromTask(CopyDeviceId);
            CopyInstallationIdCommand = this.CreateCommandFromTask(CopyInstallationId);
            ChangeSearchAdvertViewCommand = this.CreateCommandFromTask(ChangeSearchAdvertView);

            AuctionBaseHost = settingsService.AuctionBaseHost;

            // Same pattern as BaseHost: the initial value is skipped, and edits are written after
            // 300 ms of quiet.
            this.WhenAnyValue(property => property.AuctionBaseHost)
                .Skip(1)
                .Throttle(TimeSpan.FromMilliseconds(300))
                .Subscribe(val => settingsService.AuctionBaseHost = val)
                .DisposeWith(SubscriptionDisposables);

            // Runs without awaiting; because AdvertisingId is reactive, the label updates whenever
            // the platform lookup finishes.
            FillAdvertisingIdAsync().FireAndForget();
        }

        [Reactive] public string BaseHost { get; set; }
        [Reactive] public string AuctionBaseHost { get; set; }

        public ICommand ClearCacheCommand { get; }
        public ICommand ShareLogsCommand { get; }
        public ICommand CopyPushNotificationTokenCommand { get; }
        public ICommand TestAppCrashCommand { get; }
        public ICommand SetHostToDevCommand { get; }
        public ICommand SetHostToMainCommand { get; }
        public ICommand CopyAdjustIdCommand { get; }
        public ICommand CopyAdvertisingIdCommand { get; }
        public ICommand CopyDeviceIdCommand { get; }
        public ICommand CopyInstallationIdCommand { get; }
        public ICommand ChangeSearchAdvertViewCommand { get; set; }
        public bool DevToolsIsEnable { get; }
        public bool DevHostIsEnable { get; }
        public string DeviceId { get; }
        public string InstallationId { get; }
        public string AdjustId { get; }

        [Reactive] public string AdvertisingId { get; private set; }
        public string CurrentTime { get; }

        /// <summary>
        /// The platform result is interpolated as is, so a null id yields the label with nothing
        /// after the colon.
        /// </summary>
        private async Task FillAdvertisingIdAsync() 
            => AdvertisingId = $"AdvertisingId: {await _platformHelper.GetAdvertisingIdAsync()}";

        private void CopyPushNotificationToken()
        {
            string token = NotificationHelper.Instance.CurrentToken;

            // A null, empty or whitespace-only token keeps the first toast text, and nothing is
            // copied.
            string message = "Токен пустой";
            if (!string.IsNullOrWhiteSpace(token))
            {
                // The clipboard task is not awaited, so the toast is shown without waiting for the
                // copy to finish.
                HProvider.Shared.ClipboardSetTextAsync(token);
                message = "Токен скопирован";
            }

            _dialogsService.Toast(message);
        }

        private void TestAppCrash()
        {
            // The throw is posted to the main thread from a background task after 50 ms. It
            // therefore escapes both the command and the task instead of being captured by them,
            // and surfaces as an unhandled exception on the UI thread.
            Task.Run(async () =>
            {
                await Task.Delay(50);
                HProvider.Shared.BeginInvokeOnMainThread(() => { throw new NotImplementedException(nameof(TestAppCrash)); });
            });
        }

        /// <summary>
        /// Clears the platform image cache, then the file provider's cache directory, then the
        /// cache service, synchronously on the calling thread.
        /// </summary>
        private void ClearCache()
        {
            _imageCache.ClearCache();
            _provider.ClearCacheDir();
            _cacheService.ClearCache();
        }

        /// <summary>
        /// Each Copy method reads the raw value without its label prefix and does nothing on null.
        /// Otherwise it awaits the clipboard write before showing the toast; an empty string is
        /// still copied.
        /// </summary>
        private async Task CopyAdjustId()
        {
            string? adjustId = _adjustService.AdjustId;
            if (adjustId == null)
            {
                return;
            }

            await HProvider.Shared.ClipboardSetTextAsync(adjustId);
            await _dialogsService.ToastAsync("AdjustId скопирован");
        }

        private async Task CopyAdvertisingId()
        {
            // Asks the platform again rather than reusing AdvertisingId, which holds the labeled
            // display text.
            string? advertisingId = await _platformHelper.GetAdvertisingIdAsync();
            if (advertisingId == null)
            {
                return;
            }

            await HProvider.Shared.ClipboardSetTextAsync(advertisingId);
            await _dialogsService.ToastAsync("Advertising ID скопирован");
        }

        private async Task CopyDeviceId()
        {
            string? deviceId = _settingsService.DeviceId;
            if (deviceId == null)
            {
                return;
            }

            await HProvider.Shared.ClipboardSetTextAsync(deviceId);
            await _dialogsService.ToastAsync("Device ID скопирован");
        }

        private async Task CopyInstallationId()
        {
            string? installationId = _settingsService.InstallationId;
            if (installationId == null)
            {
                return;
            }

            await HProvider.Shared.ClipboardSetTextAsync(installationId);
            await _dialogsService.ToastAsync("Installation ID скопирован");
        }

        private async Task ChangeSearchAdvertView()
        {
            // Always applies Big rather than toggling, with no cancellation, and then confirms
            // with a toast.
            await _searchManager.SetViewFeed(SearchViewFeed.Big, CancellationToken.None);
            await _dialogsService.ToastAsync("Готово");
        }
    }
}
