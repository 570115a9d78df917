/*
 * Polls the server while the user places a verification call to a service number, and finishes
 * registration once the server confirms the call. The constructor starts a background loop at
 * once. Prepare supplies the phone and the generated verification data, and ViewAppearing and
 * ViewDisappearing gate the loop so requests go out only while the page is visible. The loop
 * shares _parameter with UpdateData and StopListeningServer, which replace or clear the
 * verification response it reads on each cycle. Calling, changing the number and opening support
 * chat are exposed as commands.
 */
using System;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Account;
using Galralio.Core.Models.Http;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Platform;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Authorization
{
    public class PhoneOutcomeVerificationPageViewModel : BaseVerificationPageViewModel<PhoneOutcomeVerificationPageNavigationParameter>
    {
        /// <summary>
        /// Delay before the support chat button appears after a call is started, in milliseconds (3
        /// s).
        /// </summary>
        private const int DelayTimeMs = 3000;

        private readonly IAccountManager _accountManager;
        private readonly IDialogsService _dialogsService;
        private readonly IAuthorizationService _authorizationService;
        private readonly INetworkHelper _networkHelper;

        /// <summary>
        /// Owns the running poll loop. RestartRequestingServer cancels and replaces it, and Dispose
        /// and a successful commit cancel it.
        /// </summary>
        private CancellationTokenSource _checkingPhoneTaskCancellationTokenSource;
        private PhoneOutcomeVerificationPageNavigationParameter _parameter;
        /// <summary>
        /// Pause between poll requests. It starts at 1 s and UpdateData replaces it with the
        /// server's IntervalSec, so IntervalSec 5 gives one request every 5 s.
        /// </summary>
        private TimeSpan _checkingInterval;
        /// <summary>
        /// The loop skips requests while this is false, so nothing is sent until ViewAppearing.
        /// </summary>
        private bool _pageOnScreen;
        /// <summary>
        /// Set when the loop hits an exception; ViewAppearing restarts polling if it is still set.
        /// </summary>
        private bool _isStoppedRequesting;
        /// <summary>
        /// Once a VPN notification has been reported, CheckVpn skips further checks on this page.
        /// </summary>
        private bool _vpnNotified;

        public PhoneOutcomeVerificationPageViewModel(
            IAuthorizationService authorizationService,
            ISettingsService settingsService,
            IAccountManager accountManager,
            IDialogsService dialogsService,
            INetworkHelper networkHelper)
            : base(
                authorizationService,
                settingsService)
        {
            _checkingPhoneTaskCancellationTokenSource = new CancellationTokenSource();
            _checkingInterval = TimeSpan.FromSeconds(1);

            TargetPhone = string.Empty;
            _accountManager = accountManager;
            _dialogsService = dialogsService;
            _authorizationService = authorizationService;
            _networkHelper = networkHelper;
            _parameter = new PhoneOutcomeVerificationPageNavigationParameter();

            CallText = "Позвонить";

            CallCommand = this.CreateCommandFromAction(Call);
            ChangePhoneCommand = this.CreateCommandFromTask(ChangePhoneAsync);
            OpenChatCommand = this.CreateCommandFromTask(OpenChatAsync);

            // Polling starts before Prepare. Until a verification response is present and the page
            // is on screen, each cycle only waits and skips.
            RestartRequestingServer();
        }

        [Reactive]
        public string TargetPhone { get; private set; }

        [Reactive]
        public string PhoneNumber { get; private set; }

        [Reactive]
        public string CallText { get; private set; }

        [Reactive]
        public bool IsVisibleChat { get; private set; }

        public ICommand CallCommand { get; }

        public ICommand ChangePhoneCommand { get; }

        public ICommand OpenChatCommand { get; }

        public override void Prepare(PhoneOutcomeVerificationPageNavigationParameter parameter)
        {
            _parameter = parameter
                ?? throw new ArgumentNullException(nameof(parameter));

            PhoneNumber = parameter.UserPhoneNumber;

            // UpdateData throws if the parameter carries no verification response.
            UpdateData();
        }

        public override void ViewAppearing()
        {
            base.ViewAppearing();

            _pageOnScreen = true;
            // Restart only when the previous loop ended after an exception, so a loop that is
            // still running is not replaced on every appearance.
            if (_isStoppedRequesting)
            {
                RestartRequestingServer();
            }
        }

        public override void ViewDisappearing()
        {
            base.ViewDisappearing();

            _pageOnScreen = false;
        }

        protected override void Dispose(bool isDisposing)
        {
            base.Dispose(isDisposing);

            // The loop sees the cancellation at its next check, or when the awaited delay or
            // request observes the token.
            _checkingPhoneTaskCancellationTokenSource.Cancel();
        }

        private void UpdateData()
        {
            // A null response fails here, since both the interval and the target phone come from
            // it.
            var data = _parameter.GenerateVerificationPhoneResponse
                ?? throw new ArgumentNullException(nameof(_parameter.GenerateVerificationPhoneResponse));

            _checkingInterval = TimeSpan.FromSeconds(data.IntervalSec);
            TargetPhone = PhoneUtils.FormatPhoneNumber(data.ServicePhone);

            BasicRepeatText = "по СМС";

            // Fired without awaiting. UpdateData runs again after each regenerated code, so this
            // call is repeated then.
            StartTimerAsync().FireAndForget();
        }

        private void Call()
        {
            // Reports primary on the first tap, and secondary once the label already shows the
            // repeat-call text.
            ClickstreamProvider.Instance.Send(new LorvitraAuthorizationMakeCallV1(
                CallText == "Позвонить еще раз" ? "secondary" : "primary"));

            CallText = "Позвонить еще раз";
            ContactsUtils.Call(TargetPhone);

            // The chat button becomes visible 3 s after a call. Once it is visible, later taps
            // skip this step.
            if (!IsVisibleChat)
            {
                ChangeChatVisibility().FireAndForget();
            }
        }

        private async Task ChangeChatVisibility()
        {
            await Task.Delay(DelayTimeMs);
            IsVisibleChat = true;
        }

        private async Task CheckPhoneCalledAsync(CancellationToken ct)
        {
            // A cancelled token ends the loop, whether it was cancelled by a restart, by Dispose
            // or after success.
            while (!ct.IsCancellationRequested)
            {
                // Cleared on each pass, so a failure that does not end the loop is forgotten on
                // the next cycle. The flag stays set only when the loop ends right after an
                // exception, such as a cancellation during the delay or the request.
                _isStoppedRequesting = false;

                try
                {
                    await Task.Delay(_checkingInterval, ct);

                    // The request fields of this cycle are all read from one parameter object.
                    var parameter = _parameter;
                    var verificationPhone = parameter.GenerateVerificationPhoneResponse;
                    // Skips while the response has not been supplied or was cleared by
                    // StopListeningServer, and while the page is hidden.
                    if (verificationPhone is null || !_pageOnScreen)
                    {
                        continue;
                    }

                    var token = verificationPhone.Token;
                    var phoneNumber = PhoneUtils.GetClearNumberWithoutCountryCode(parameter.UserPhoneNumber);
                    var servicePhone = verificationPhone.ServicePhone;
                    var authorizationActionType = parameter.AuthorizationActionType;
                    var authorizationType = UserAuthorizationType.OutCall;

                    var response = await _accountManager.CommitVerificationPhoneAsync(
                        token,
                        phoneNumber,
                        servicePhone,
                        authorizationActionType,
                        authorizationType,
                        ct);

                    // A null response triggers the VPN check and is then handled as the enum's
                    // default error type.
                    if (response is null)
                    {
                        CheckVpn();
                    }

                    var errorType = response?.ErrorType ?? default;
                    // The server has not registered the call yet, so polling continues.
                    if (errorType == ErrorTypes.VerifyPhoneNotFoundCall)
                    {
                        continue;
                    }

                    // The server asks for a new code. A fresh response is fetched and stored in
                    // the shared parameter, and UpdateData refreshes the interval and the
                    // displayed number.
                    if (errorType == ErrorTypes.GenerateCodeTryAgain)
                    {
                        var generateVerificationPhoneResponse = await _accountManager.GenerateVerificationPhoneAsync(
                            _parameter.UserPhoneNumber,
                            _parameter.AuthorizationActionType,
                            ct);

                        _parameter.GenerateVerificationPhoneResponse = generateVerificationPhoneResponse;
                        UpdateData();
                    }
                    else if (errorType == ErrorTypes.VerifyPhoneStopListener)
                    {
                        // Clearing the response makes every later cycle skip, so the loop idles
                        // without sending requests.
                        StopListeningServer();
                        await NavigationManager.ShowImpossibleToLogInPageAsync();
                    }
                    else if (errorType == ErrorTypes.VerifyPhoneNerotech)
                    {
                        // Unlike the stop case, the response is kept here, so polling continues
                        // behind the shown page.
                        await NavigationManager.ShowImpossibleToLogInPageAsync();
                    }

                    if (errorType == ErrorTypes.Ok)
                    {
                        await FinishRegistrationAsync(_parameter.UserPhoneNumber);
                        // Cancelling after finishing lets the while condition end the loop without
                        // setting _isStoppedRequesting.
                        _checkingPhoneTaskCancellationTokenSource.Cancel();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure lands here, including a cancellation raised by Task.Delay. The
                    // loop then continues unless the token was cancelled.
                    CheckVpn();
                    logger.Error(ex);
                    _isStoppedRequesting = true;
                }
            }
        }

        private void StopListeningServer() =>
            _parameter.GenerateVerificationPhoneResponse = null;

        private void RestartRequestingServer()
        {
            // Cancels the previous loop before a new one starts, so the old loop stops at its next
            // cancellation check.
            _checkingPhoneTaskCancellationTokenSource.Cancel();
            _checkingPhoneTaskCancellationTokenSource = new CancellationTokenSource();
            CheckPhoneCalledAsync(_checkingPhoneTaskCancellationTokenSource.Token).FireAndForget();
        }

        private async Task ChangePhoneAsync()
        {
            // Only a password-type user whose second SMS limit is not exceeded is sent back to
            // phone entry. In every case this page then closes.
            if (SettingsService.UserAuthorizationType == UserAuthorizationType.Password
                && !_authorizationService.SmsSecondLimitExceeded())
            {
                // Removes the intermediate pages before the registration page is shown.
                await NavigationManager.RemoveBetweenCurrentAndRootAsync(this);

                var phone = PhoneUtils.GetClearNumberWithoutCountryCode(PhoneNumber);
                var registrationNavigationParameter = new RegistrationIndividualPageNavigationParameter
                {
                    AuthorizationAction = UserAuthorizationActionType.Login,
                    PhoneNumber = phone
                };

                await NavigationManager.ShowRegistrationIndividualPageAsync(registrationNavigationParameter);
            }

            await NavigationManager.CloseAsync(this);
        }

        private async Task OpenChatAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraAuthorizationProblemsV1("call_problem"));
            await NavigationManager.ShowSupportChatPageAsync(NavigationType.Push);
        }

        private void CheckVpn()
        {
            if (_vpnNotified)
            {
                return;
            }

            // The result is stored, so once it returns true later calls return early.
            _vpnNotified = ConstUtils.CheckAndNotifyVpnOn(
                SettingsService,
                _networkHelper,
                _dialogsService);
        }
    }
}
