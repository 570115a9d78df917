/*
 * Tracks whether the app has a signed-in user by pushing the current access cookie and user info
 * through Rx subjects, whose subscribers (wired in the constructor) persist them to settings,
 * toggle notifications, start the periodic auth-check task and update analytics. Login and the
 * periodic checks go through CheckAuthAndGetUserAsync, which asks the account manager about the
 * session, publishes the user and then logs out, re-reads the cookie from the HTTP cookie
 * container, or republishes the token stored in settings. AuthorisedUserObservable combines "a
 * cookie object is present" with "user info is non-null". Logout resets flags, stops background
 * tasks, emits nulls and clears cookies. Several collaborators are resolved lazily from the
 * container on first use.
 */
using System;
using System.Net;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Account;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Managers.HttpClient;
using Galralio.Core.Managers.InAppCommunications;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Services.Account;
using Galralio.Core.Services.BackgroundTask;
using Galralio.Core.Services.BackgroundTask.Base;
using Galralio.Core.Services.BackgroundTask.Interfaces;
using Galralio.Core.Services.Cache;
using Galralio.Core.Services.InAppCommunications;
using Galralio.Core.Services.Network;
using Galralio.Core.Services.Platform;
using Galralio.Core.Services.Settings;
using Serilog;
using ILogger = Serilog.ILogger;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Helpers;
using Galralio.Core.Common.Logger;

namespace Galralio.Core.Services.Authorization
{
    public class AuthorizationService : IAuthorizationService
    {
        public AuthorizationService(
            ISettingsService settingsService,
            IHttpClientManager httpClientManager,
            IAppVersionService appVersionService,
            ICookiesHelper cookiesHelper,
            ICacheService cacheService,
            ITimeService timeService,
            INetworkService networkService)
        {
            _settingsService = settingsService;
            _appVersionService = appVersionService;
            _cookiesHelper = cookiesHelper;
            _httpClientManager = httpClientManager;
            _cacheService = cacheService;
            _timeService = timeService;
            _networkService = networkService;

            _host = settingsService.BaseHost;
            _logger = this.Logger();

            // The task receives this service, and its run starts only when connectableUserInfo
            // reports a user.
            _authorizationBackgroundTask = new CheckAuthorizationBackgroundTask(this);

            // A plain Subject keeps no value, so a token emitted before a subscriber is attached
            // is lost; all subscribers are attached in this constructor.
            _accessTokenSubject = new Subject<Cookie?>();

            // Buffer size 1 replays the latest user, or null after logout, to any later
            // subscriber.
            _userInfoSubject = new ReplaySubject<UserInfoModelDto?>(1);
            UserInfoObservable = _userInfoSubject.AsObservable();

            _userInfoPeriodicSubject = new ReplaySubject<UserInfoModelDto?>(1);
            UserInfoPeriodicObservable = _userInfoPeriodicSubject.AsObservable();

            // Publish shares one subscription to the replay subject among the subscribers below;
            // nothing flows until Connect at the end.
            var userInfoConnectableObservable = UserInfoObservable.Publish();

            var accessTokenSubjectConnectableObservable = _accessTokenSubject
                .AsObservable()
                .Publish();

            //save token
            accessTokenSubjectConnectableObservable
                .Subscribe(accessToken =>
                    {
                        // A null token blanks every stored field and sets the expiry to the
                        // current local time.
                        _settingsService.AccessToken = accessToken?.Value ?? string.Empty;
                        _settingsService.AccessTokenName = accessToken?.Name ?? string.Empty;
                        _settingsService.AccessTokenExpires = accessToken?.Expires ?? DateTime.Now;
                        _settingsService.AccessTokenDomain = accessToken?.Domain ?? string.Empty;
                        _settingsService.AccessTokenPath = accessToken?.Path ?? string.Empty;
                    },
                    ex => _logger.Error(ex));

            //save user info
            userInfoConnectableObservable
                .Subscribe(
                    user => UpdateUserInfo(user),
                    exception => _logger.Error(exception));

            // The projection yields null only for a null cookie, so downstream HasValue means some
            // cookie object was emitted, whatever its value.
            var connectableCookies = accessTokenSubjectConnectableObservable
                .AsObservable()
                .DistinctUntilChanged()
                .Select(accessToken => accessToken?.Value.IsNotNullOrEmpty())
                .Publish();

            var connectableUserInfo = userInfoConnectableObservable
                .AsObservable()
                .Select(user => user != null)
                .DistinctUntilChanged()
                .Publish();

            // CombineLatest emits only after both the cookie and user streams have produced a
            // value. For example, a cookie followed by a non-null user gives true, and a later
            // null cookie gives false.
            AuthorisedUserObservable = connectableCookies
                .CombineLatest(connectableUserInfo, (b1, b2) => b1.HasValue && b2)
                .DistinctUntilChanged();

            // The demo-access call happens at most once per stored flag. The flag is set only
            // after DemoAccess and the cookie re-read complete, so if the call throws, a later
            // authorised transition tries again.
            AuthorisedUserObservable
                .Where(a => a)
                .SubscribeAsync(async _ =>
                {
                    if (_settingsService.IsDemoAccessRequested)
                        return;

                    await _mobileManager.Value.DemoAccess(
                        _settingsService.SavedCookie,
                        CancellationToken.None);

                    UpdateAccessToken();
                    _settingsService.IsDemoAccessRequested = true;
                });

            // Runs on every distinct change of "user present", so notifications are turned off
            // when user info becomes null.
            connectableUserInfo
                .Subscribe(val => NotificationHelper.Instance.EnableNotifications(val));

            // Starts the background check each time a user appears, including after a logout and a
            // new login.
            connectableUserInfo
                .Where(a => a)
                .Subscribe(_ => _authorizationBackgroundTask.Start());

            userInfoConnectableObservable
                .Subscribe(a => SetUserAnalyticsData(a));

            // Connections are made only after every subscriber is attached. The subjects were just
            // created and have emitted nothing yet.
            userInfoConnectableObservable.Connect();

            accessTokenSubjectConnectableObservable.Connect();

            connectableCookies.Connect();

            connectableUserInfo.Connect();
        }

        public IObservable<bool> AuthorisedUserObservable { get; }
        public IObservable<UserInfoModelDto?> UserInfoPeriodicObservable { get; }
        public IObservable<UserInfoModelDto?> UserInfoObservable { get; }

        /// <summary>
        /// SwitchToOutCallLimit and SwitchToOutCallCount are compared only by
        /// SmsFirstLimitExceeded.
        /// </summary>
        public int? SwitchToOutCallLimit { get; set; }

        public int SwitchToOutCallCount { get; set; }

        public bool SecondAttemptToEnterSms { get; set; }

        public int ShowHelpPopup { get; set; }


        private readonly IHttpClientManager _httpClientManager;

        private readonly ISubject<Cookie?> _accessTokenSubject;
        private readonly IAppVersionService _appVersionService;

        private readonly IBackgroundTask _authorizationBackgroundTask;
        private readonly ICookiesHelper _cookiesHelper;
        private readonly string _host;
        private readonly ILogger _logger;
        private readonly ISettingsService _settingsService;
        private readonly INetworkService _networkService;
        private readonly ITimeService _timeService;
        private readonly ICacheService _cacheService;
        private readonly ReplaySubject<UserInfoModelDto?> _userInfoPeriodicSubject;
        private readonly ReplaySubject<UserInfoModelDto?> _userInfoSubject;
        /// <summary>
        /// Holds the last non-null result of a combined check and decides between a full user check
        /// and a ping.
        /// </summary>
        private bool _isAuthorized;

        private readonly Lazy<IAccountManager> _accountManager = new Lazy<IAccountManager>(() => BaseCompositionRoot.Container.Resolve<IAccountManager>());
        private readonly Lazy<IAccountUpdatesService> _accountUpdatesService = new Lazy<IAccountUpdatesService>(() => BaseCompositionRoot.Container.Resolve<IAccountUpdatesService>());
        private readonly Lazy<IDictionaryManager> _dictionaryManager = new Lazy<IDictionaryManager>(() => BaseCompositionRoot.Container.Resolve<IDictionaryManager>());
        private readonly Lazy<IMobileManager> _mobileManager = new Lazy<IMobileManager>(() => BaseCompositionRoot.Container.Resolve<IMobileManager>());

        /// <summary>
        /// Ensures the account data update is triggered only by the first successful check of this
        /// instance.
        /// </summary>
        private bool _isFirstCheckAuth = true;

        /// <summary>
        /// Reads the ".AspNetCore.Cookies" cookie for the base host from the default client's
        /// container. If it is absent, nothing is saved or emitted. Otherwise a copy of its fields
        /// is published, and the container's whole cookie header for the host is saved as
        /// SavedCookie, which the demo-access call uses.
        /// </summary>
        public void UpdateAccessToken()
        {
            var cookieContainer = _httpClientManager.GetCookiesContainer(TypeHttpClient.Default);
            var cookie = cookieContainer.GetCookies(new Uri(_host))[".AspNetCore.Cookies"];

            if (cookie == null)
                return;

            var token = new Cookie
            {
                Name = cookie.Name,
                Expires = cookie.Expires,
                Value = cookie.Value,
                Domain = cookie.Domain,
                Path = cookie.Path
            };

            _settingsService.SavedCookie = cookieContainer.GetCookieHeader(new Uri(_host));
            _accessTokenSubject.OnNext(token);
        }

        /// <summary>
        /// With needCloseSession false, the server logout call is skipped. CheckAuthAndGetUserAsync
        /// uses false when the server has already rejected the session.
        /// </summary>
        public async Task LogoutAsync(bool needCloseSession = true)
        {
            _logger.InformationEx("LogoutAsync {NeedCloseSession}", needCloseSession);

            _settingsService.IsLoginBefore = false;
            _networkService.IsForeignIp = false;
            _networkService.ShowNetworkIssueToastWithTabs = false;
            _networkService.CanShowNetworkIssue = false;

            // With no stored user, only tokens are cleared: background tasks keep running and the
            // subjects keep their last values.
            if (_settingsService.UserInfo == null)
            {
                // ReSharper disable once UnusedVariable
                ClearAllTokens().FireAndForget();
                return;
            }

            if (needCloseSession)
                await _accountManager.Value.LogOutAsync(CancellationToken.None);

            StopTasks();
            // ReSharper disable once UnusedVariable
            ClearAllTokens().FireAndForget();

            ClearSubjects();

            _cacheService.ClearHttp();
        }

        /// <summary>
        /// errorAction is handed to the account manager. A failed login returns false without an
        /// auth check; otherwise the result is the auth check, which also publishes the user and
        /// token.
        /// </summary>
        public async Task<bool> LoginAsync(
            string login,
            string password,
            Action<int, string> errorAction,
            CancellationToken cancellationToken = default)
        {
            _logger.InformationEx($"LoginAsync {login}");

            if (!await _accountManager.Value.LoginAsync(
                    login,
                    password,
                    cancellationToken,
                    errorAction))
                return false;

            var success = await CheckAuthAsync();

            _logger.InformationEx("LoginAsync {Success}", success);
            return success;
        }

        /// <summary>
        /// The result is three-state: true means the session is valid and the cookie is re-read,
        /// false logs out without closing the session, and null republishes the token kept in
        /// settings if one exists.
        /// </summary>
        public async Task<(bool? result, UserInfoModelDto?)> CheckAuthAndGetUserAsync()
        {
            var accessToken = _settingsService.AccessToken;
            _logger.InformationEx("Has AccessToken {Val}");

            // Captured before the request, so the user info records the client time at the moment
            // the check was sent.
            var requestedAtUtc = _timeService.UtcNow;
            var (isSuccess, userInfo) = await InternalCheckAuthAsync();

            if (userInfo is not null)
            {
                userInfo.ServerTimeUtcRequestedAtClientUtc = requestedAtUtc;
            }

            // Falls back to the stored user so subscribers keep data when the check returns none.
            // Publishing it also rewrites settings.UserInfo through the save subscriber.
            userInfo ??= _settingsService.UserInfo;
            _userInfoSubject.OnNext(userInfo);
            _userInfoPeriodicSubject.OnNext(userInfo);

            if (isSuccess == false)
            {
                _logger.InformationEx("LogoutAsync - Empty userInfo");
                await LogoutAsync(false);
            }
            else if (isSuccess == true)
            {
                UpdateAccessToken();
            }
            else if (!string.IsNullOrWhiteSpace(accessToken))
            {
                var token = new Cookie
                {
                    Name = _settingsService.AccessTokenName,
                    Expires = _settingsService.AccessTokenExpires,
                    Value = accessToken,
                    Domain = _settingsService.AccessTokenDomain,
                    Path = _settingsService.AccessTokenPath
                };

                _accessTokenSubject.OnNext(token);
            }

            return (isSuccess, userInfo);
        }

        /// <summary>
        /// A null result counts as not authorised here.
        /// </summary>
        public async Task<bool> CheckAuthAsync()
        {
            var (isSuccess, _) = await CheckAuthAndGetUserAsync().ConfigureAwait(false);
            return isSuccess == true;
        }

        public async Task CheckAuthIfUserInfoUpdateAwaitedOrUpdateAuthTokenAsync()
        {
            bool? isSuccess;
            // A full check runs when the last result was not success or when something is
            // observing the periodic user stream. Otherwise a ping is used, which only refreshes
            // the cookie.
            if (!_isAuthorized || _userInfoPeriodicSubject.HasObservers)
            {
                isSuccess = (await CheckAuthAndGetUserAsync()).result;
            }
            else
            {
                isSuccess = await _mobileManager.Value.PingAsync(CancellationToken.None);
                if (isSuccess == true)
                    UpdateAccessToken();
            }

            _logger.Information($"{nameof(_isAuthorized)}: {_isAuthorized}");

            // A null result leaves the previous state unchanged.
            if (isSuccess.HasValue)
                _isAuthorized = isSuccess.Value;
        }

        /// <summary>
        /// Проаеряем первая попытка смс
        /// </summary>
        public bool SmsFirstLimitExceeded()
        {
            // Equality on a nullable limit: a null limit always gives false. Count 3 with limit 3
            // gives true, but count 4 gives false.
            return SwitchToOutCallCount == SwitchToOutCallLimit;
        }

        /// <summary>
        /// Проверяем вторая попытка смс
        /// </summary>
        public bool SmsSecondLimitExceeded()
        {
            return SecondAttemptToEnterSms && SmsFirstLimitExceeded();
        }

        /// <summary>
        /// Also runs for the null emitted on logout, so settings.UserInfo is cleared then.
        /// </summary>
        private void UpdateUserInfo(UserInfoModelDto userInfo)
        {
            _settingsService.UserInfo = userInfo;

            _timeService.Update(_settingsService);
        }

        /// <summary>
        /// A null user sends null for every user field, while the device and installation ids are
        /// always sent.
        /// </summary>
        private void SetUserAnalyticsData(UserInfoModelDto? value)
        {
            ClickstreamProvider.Instance.SetUser(
                value?.UserId,
                value?.TariffId,
                value?.IsSuperAdmin,
                value?.RegionId,
                _settingsService.DeviceId,
                _settingsService.InstallationId);
        }

        /// <summary>
        /// On success with a user, account updates start once, and dictionary and app-version
        /// updates start only when the dictionary manager reports they are needed. On any other
        /// result, unauthorized in-app communications are fetched and saved if non-empty.
        /// </summary>
        private async Task<(bool? isSuccess, UserInfoModelDto? user)> InternalCheckAuthAsync()
        {
            var result = await _accountManager.Value
                .CheckAuthAsync(CancellationToken.None)
                .ConfigureAwait(false);

            if (result.IsSuccess == true && result.UserInfo != null)
            {
                if (_isFirstCheckAuth)
                {
                    _isFirstCheckAuth = false;

                    // ReSharper disable once UnusedVariable
                    _accountUpdatesService.Value.UpdateDataAsync().FireAndForget();
                }

                if (_dictionaryManager.Value.NeedUpdate())
                {
                    // ReSharper disable once UnusedVariable
                    _dictionaryManager.Value.UpdateAsync().FireAndForget();
                    _appVersionService.CheckAndRequestUpdateAsync(result.UserInfo).FireAndForget();
                }

                if (HProvider.Shared.IsPushServicesAvailable)
                    NotificationHelper.Instance.EnableNotifications(true);
            }
            else
            {
                _logger.Error("CheckAuth Error: {CheckAuth}", result.IsSuccess);
                
                var manager = BaseCompositionRoot.Container.Resolve<IInAppCommunicationsManager>();
                if (manager != null)
                {
                    var unAuthResult = await manager.GetUnauthorizedAsync(CancellationToken.None);
                    if (unAuthResult.IsNotNullOrEmpty())
                    {
                        BaseCompositionRoot.Container
                            .Resolve<IInAppCommunicationsService>()
                            ?.Save(unAuthResult);
                    }
                }
            }
            // Runs on both paths, passing null favorite statuses when there is no user.
            _dictionaryManager.Value.TryUpdateFavoriteStatues(result.UserInfo?.FavoriteStatuses);
            return result;
        }

        private async Task ClearAllTokens()
        {
            // Set to false so the next combined check runs a full user check rather than a ping.
            _isAuthorized = false;
            // A null token blanks the stored token fields and turns AuthorisedUserObservable
            // false.
            _accessTokenSubject.OnNext(null);

            await Task.Delay(350);

            _httpClientManager.ClearAllCookiesAndHeaders();

            // The platform cookie store is cleared on the main thread after the HTTP client's
            // cookies and headers are cleared.
            HProvider.Shared.BeginInvokeOnMainThread(() => _cookiesHelper.ClearAll());
        }

        /// <summary>
        /// Pushing null makes both replay subjects replay "no user" to later subscribers instead of
        /// the previous account.
        /// </summary>
        public void ClearSubjects()
        {
            _userInfoSubject.OnNext(null);
            _userInfoPeriodicSubject.OnNext(null);
        }

        /// <summary>
        /// Stops and flushes this service's check task and the updates and new-cars tasks resolved
        /// from the container.
        /// </summary>
        private void StopTasks()
        {
            _authorizationBackgroundTask.Stop();
            _authorizationBackgroundTask.Flush();

            var updateBackgroundTask = BaseCompositionRoot.Container.Resolve<IUpdatesBackgroundTask>();
            updateBackgroundTask.Stop();
            updateBackgroundTask.Flush();

            var checkNewCarsBackgroundTask = BaseCompositionRoot.Container.Resolve<ICheckNewCarsBackgroundTask>();
            checkNewCarsBackgroundTask.Stop();
            checkNewCarsBackgroundTask.Flush();

        }
    }
}
