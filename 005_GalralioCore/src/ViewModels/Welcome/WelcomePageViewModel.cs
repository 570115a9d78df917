/*
 * Drives the welcome screen. On construction it sets up login, demo, chat and legal-link commands,
 * then picks a startup path from whether an access token is stored. Without a token it fetches
 * unauthorized stories at once and runs app initialization on first appearance. With a token it
 * first checks authorization and runs initialization after that check emits. Every appearance
 * rechecks demo access for the installation and resets the login label. Initialization loads the
 * mobile constants, which enable the legal-link commands, runs the update check and compares push
 * settings with the stored copy, while the appearance and chaining subscriptions go into
 * SubscriptionDisposables.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.HttpClient;
using Galralio.Core.Managers.InAppCommunications;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Models.Dto.Mobile;
using Galralio.Core.Models.RestResponses.Mobile;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.BackgroundTask;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.InAppCommunications;
using Galralio.Core.Services.Platform;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Welcome
{
    public class WelcomePageViewModel : BasePageViewModel
    {
        private readonly IAuthorizationService _authorizationService;
        private readonly IHttpClientManager _httpClientManager;
        private readonly IMobileManager _mobileManager;
        private readonly ISettingsService _settingsService;
        private readonly INotificationsHelper _notificationsHelper;
        private readonly IAppVersionService _appVersionService;
        private readonly IDialogsService _dialogsService;

        public WelcomePageViewModel(IAuthorizationService authorizationService,
                                    ISettingsService settingsService,
                                    IMobileManager mobileManager,
                                    IHttpClientManager httpClientManager,
                                    INotificationsHelper notificationsHelper,
                                    IAppVersionService appVersionService,
                                    IDialogsService dialogsService)
        {
            _authorizationService = authorizationService;
            _settingsService = settingsService;
            _mobileManager = mobileManager;
            _httpClientManager = httpClientManager;
            _notificationsHelper = notificationsHelper;
            _appVersionService = appVersionService;
            _dialogsService = dialogsService;

            // True only when a non-blank access token is stored; CheckAuthAsync later overwrites
            // it with the check's outcome.
            IsCheckingCurrentToken = !string.IsNullOrWhiteSpace(settingsService.AccessToken);
            logger.InformationEx(" IsLoginBefore - {IsLoginBefore}", settingsService.IsLoginBefore);

            ShowChatCommand = this.CreateCommandFromTask(ShowChatAsync, null, false);
            LoginCommand = this.CreateCommandFromTask(LoginAsync);
            WatchDemoCommand = this.CreateCommandFromTask(WatchDemoAsync);

            // Emits false until InitializeAppAsync assigns a non-null Constants, so the two
            // legal-link commands below stay disabled until then.
            var isConstantsLoaded = this.WhenAnyValue(a => a.Constants).Select(a => a != null);

            OpenTermsOfUseCommand = this.CreateCommandFromTask(OpenTermsOfUseAsync, isConstantsLoaded, false);
            OpenPrivacyPolicyCommand = this.CreateCommandFromTask(OpenPrivacyPolicyAsync, isConstantsLoaded, false);

            // Each new welcome screen starts outside demo mode; only WatchDemoAsync turns it back
            // on.
            settingsService.IsDemoAccess = false;

            // Runs on every appearance, not just the first, so demo availability and the cookie
            // snapshot are refreshed each time the page returns.
            IsAppearingObservable.ToSignal()
                                 .InvokeCommand(this.CreateCommandFromTask(async () =>
                                                                           {
                                                                               LoginButtonText = "Войти";

                                                                               var installationId = SettingsService.InstallationId;
                                                                               var isDemoAccess = await _mobileManager.CheckDemoAccess(installationId);
                                                                               IsDemoVisible = isDemoAccess;

                                                                               if (IsDemoVisible)
                                                                               {
                                                                                   // Keeps the default client's cookie header for
                                                                                   // BaseHost only when demo access is offered.
                                                                                   _settingsService.SavedCookie = _httpClientManager.GetCookiesContainer(TypeHttpClient.Default)
                                                                                                                                    .GetCookieHeader(new Uri(_settingsService.BaseHost));
                                                                               }

                                                                               // The longer login-or-register label is shown when
                                                                               // demo is unavailable or the user info reports VPN
                                                                               // on; otherwise the short login label is used.
                                                                               LoginButtonText = !IsDemoVisible || SettingsService.UserInfo.IsVpnOn() ? "Войти или зарегистрироваться" : "Войти";
                                                                           }))
                   .DisposeWith(SubscriptionDisposables);

            // Started on every construction of this view model, on both the token and no-token
            // paths.
            var checkAdjustBackgroundTask = new CheckAdjustBackgroundTask();
            checkAdjustBackgroundTask.Start();

            var initializeAppCommand = this.CreateCommandFromTask(InitializeAppAsync, null, false);

            // With no stored token, authorization is not checked, and the method returns before
            // the check-then-initialize chain is wired.
            if (!IsCheckingCurrentToken)
            {
                this.CreateCommandFromTask(GetStoryUnauthorizedAsync)
                    .InvokeCommand();

                IsFirstAppearingObservable.ToSignal()
                                          .InvokeCommand(initializeAppCommand)
                                          .DisposeWith(SubscriptionDisposables);
                return;
            }

            var checkAuthCommand = this.CreateCommandFromTask(CheckAuthAsync);

            // Initialization follows every result the check emits, true or false, so constants and
            // push settings load even when the stored token is rejected.
            checkAuthCommand
                .Subscribe(_ => initializeAppCommand.InvokeCommand())
                .DisposeWith(SubscriptionDisposables);

            IsFirstAppearingObservable.ToSignal()
                                      .InvokeCommand(checkAuthCommand)
                                      .DisposeWith(SubscriptionDisposables);
        }

        #region Properties

        [Reactive] public string LoginButtonText { get; private set; }
        [Reactive] public bool IsCheckingCurrentToken { get; private set; }
        [Reactive] public MobileConstantsDto Constants { get; private set; }
        [Reactive] public bool IsDemoVisible { get; private set; }
        [Reactive] public bool IsLoading { get; private set; }

        #endregion

        #region Commands

        public ICommand ShowChatCommand { get; }
        public ICommand LoginCommand { get; }
        public ICommand WatchDemoCommand { get; }
        public ICommand OpenTermsOfUseCommand { get; }
        public ICommand OpenPrivacyPolicyCommand { get; }

        #endregion

        #region Methods

        private Task OpenTermsOfUseAsync()
        {
            // Uses the terms link stored by InitializeAppAsync; the command is enabled only after
            // Constants loads, which happens after that assignment.
            return HProvider.Shared.BrowserOpenAsync(_settingsService.TermsOfUse);
        }

        private Task OpenPrivacyPolicyAsync()
        {
            return HProvider.Shared.BrowserOpenAsync(Constants?.PrivacyPolicy);
        }

        private Task LoginAsync()
        {
            return ShowIndividualPage(UserAuthorizationActionType.Login);
        }

        private async Task WatchDemoAsync()
        {
            // Registers the clickstream user with the first four identity fields null, keeping
            // only the device and installation ids, before entering demo.
            ClickstreamProvider.Instance.SetUser(null, null, null, null, _settingsService.DeviceId, _settingsService.InstallationId, true);

            // Set before navigation so the main page sees demo access; the constructor resets it
            // on the next welcome screen.
            _settingsService.IsDemoAccess = true;
            await NavigationManager.ShowMainPageAsync();
        }

        private Task ShowIndividualPage(UserAuthorizationActionType userAuthorizationAction)
        {
            ClickstreamProvider.Instance.Send(new Dorvira.Clickstream.Generated.Events.LorvitraAuthorizationV0());

            // The stored individual login is reduced to a bare number without country code to
            // prefill the registration page.
            var phoneNumber = _settingsService.GetLogin(UserTypeEnum.Individual).GetClearNumberWithoutCountryCode();

            var parameter = new RegistrationIndividualPageNavigationParameter
            {
                AuthorizationAction = userAuthorizationAction,
                PhoneNumber = phoneNumber
            };

            return NavigationManager.ShowRegistrationIndividualPageAsync(parameter);
        }

        private async Task InitializeAppAsync()
        {
            _settingsService.TermsOfUse = "https://service.example/terms";

            // Assigning Constants fires the reactive property and enables the legal-link commands
            // once it is non-null; a null result leaves them disabled and stores a null privacy
            // link.
            Constants = await _mobileManager.GetConstants();
            _settingsService.PrivacyPolicy = Constants?.PrivacyPolicy;

            await _appVersionService.CheckAndRequestUpdateAsync(Constants);

            // Clears the badge count on every initialization, whatever the auth outcome.
            _notificationsHelper.SetBadge(0);

            var firebaseSettings = await _mobileManager.GetFirebaseSettingsAsync();

            // Compares all ten fields. For example, a new ApiKey with the other nine unchanged
            // counts as a change: it is stored and prompts a restart toast when push services are
            // available.
            if (!AreFirebaseSettingsEqual(firebaseSettings, _settingsService.FirebaseSettings))
            {
                _settingsService.FirebaseSettings = firebaseSettings;

                if (HProvider.Shared.IsPushServicesAvailable)
                {
                    await _dialogsService.ToastAsync("Перезапустите приложение для активации пуш-уведомлений");
                    logger.Information("Restarting the app to reinitialize new firebase API key");
                }
            }
        }

        private async Task<bool> CheckAuthAsync()
        {
            logger.InformationEx($"CheckAuthAsync - " +
                                 $"Has AccessToken {!string.IsNullOrWhiteSpace(_settingsService.AccessToken)}");

            // Starts false so that an exception from the service leaves the flag false through the
            // finally block.
            var success = false;

            try
            {
                success = await _authorizationService.CheckAuthAsync();

                if (!success)
                {
                    _notificationsHelper.SetBadge(0);
                }
                logger.InformationEx($"CheckAuthAsync - {success}");
                return success;
            }
            finally
            {
                // Runs on success, failure and exception alike, ending the checking state: true
                // only when the service confirmed the token.
                IsCheckingCurrentToken = success;
            }
        }

        private async Task GetStoryUnauthorizedAsync()
        {
            // Resolved from the container at call time rather than injected; a null resolution
            // skips the fetch entirely.
            var inAppCommunicationsManager = BaseCompositionRoot.Container.Resolve<IInAppCommunicationsManager>();

            if (inAppCommunicationsManager != null)
            {
                var stories = await inAppCommunicationsManager.GetUnauthorizedAsync();

                // Only a non-empty list is saved, so an empty or null response never reaches Save.
                if (stories.IsNotNullOrEmpty())
                {
                    BaseCompositionRoot.Container.Resolve<IInAppCommunicationsService>()?.Save(stories);
                }
            }
        }

        private Task ShowChatAsync()
        {
            // Sends a clickstream event tagged with the welcome screen source before pushing the
            // support chat.
            ClickstreamProvider.Instance.Send(new Dorvira.Clickstream.Generated.Events.LorvitraAuthorizationProblemsV1("welcome_screen"));

            return NavigationManager.ShowSupportChatPageAsync(NavigationType.Push);
        }

        /// <summary>
        /// Field-by-field equality over the ten settings values; strings compare by content with
        /// ==, and any single difference returns false.
        /// </summary>
        internal static bool AreFirebaseSettingsEqual(GetFirebaseSettingsDto left, GetFirebaseSettingsDto right)
        {
            return left.UseAlternative == right.UseAlternative
                   && left.GoogleAppId == right.GoogleAppId
                   && left.GcmSenderId == right.GcmSenderId
                   && left.ClientId == right.ClientId
                   && left.AndroidClientId == right.AndroidClientId
                   && left.ApiKey == right.ApiKey
                   && left.BundleId == right.BundleId
                   && left.ProjectId == right.ProjectId
                   && left.StorageBucket == right.StorageBucket
                   && left.DatabaseUrl == right.DatabaseUrl;
        }

        #endregion
    }
}
