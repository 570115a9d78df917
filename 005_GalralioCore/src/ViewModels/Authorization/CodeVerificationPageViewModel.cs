/*
 * Drives the phone-code step of authorization. Prepare formats the number and requests a code.
 * Each change of Code is checked with the server once it reaches CodeLength characters. A
 * successful check sets Verified, switches ButtonCommand to the Continue or FinishRegistration
 * command and runs that step at once; for Restore actions, that step goes to the create-password
 * page with the code. The _isCodeGenerating flag and MainContentState.IsBusy keep code requests
 * from overlapping, and the base timer decides when a new code may be requested. Depending on the
 * authorization service's limits, Repeat either requests another code or switches to outgoing-call
 * verification.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Account;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Platform;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Authorization
{
    public class CodeVerificationPageViewModel : BaseVerificationPageViewModel<CodeVerificationPageViewModelNavigationParameter>
    {
        /// <summary>
        /// Both OutCall and Sms use this length. GenerateCode copies it into CodeLength, which
        /// CodeFilled compares against, so a five-character entry triggers the server check.
        /// </summary>
        private const int SmsCodeLength = 5;
        /// <summary>
        /// Server checks per entered code. With the value 1 the first attempt is also the last, so
        /// its error message is shown and the loop ends without any wait.
        /// </summary>
        private const int SmsCheckingAttemptsCount = 1;
        /// <summary>
        /// Milliseconds multiplied by the attempt number to give the wait before the next check,
        /// e.g. 500 ms after attempt 1 and 1000 ms after attempt 2.
        /// </summary>
        private const int DelayStepBetweenCodeCheckingAttempts = 500;

        private readonly IAccountManager _accountManager;
        private readonly IAuthorizationService _authorizationService;
        private readonly INetworkHelper _networkHelper;
        private readonly IDialogsService _dialogsService;

        /// <summary>
        /// Held for the whole of GenerateCode, so a second call, such as a repeat while the Prepare
        /// request is still running, returns at once instead of requesting another code.
        /// </summary>
        private bool _isCodeGenerating;

        /// <summary>
        /// Gives the handlers a non-null value until Prepare replaces it with the navigation
        /// parameter.
        /// </summary>
        private CodeVerificationPageViewModelNavigationParameter _parameter;

        [Reactive]
        public string PhoneNumber { get; set; }

        public ICommand ContinueCommand { get; }

        public ICommand FinishRegistrationCommand { get; }

        public ICommand RepeatCommand { get; }

        public ICommand CodeDidNotComeCommand { get; }

        [Reactive]
        public string ButtonText { get; private set; }

        /// <summary>
        /// Starts as RepeatCommand. VerifyCodeAsync switches it to ContinueCommand or
        /// FinishRegistrationCommand after a successful check, so one button serves both stages.
        /// </summary>
        [Reactive]
        public ICommand ButtonCommand { get; private set; }

        [Reactive]
        public string Code { get; set; }

        [Reactive]
        public int CodeLength { get; private set; }

        /// <summary>
        /// Gates ContinueCommand and FinishRegistrationCommand and is set only from the result of
        /// CheckCodeAsync.
        /// </summary>
        [Reactive]
        public bool Verified { get; private set; }

        [Reactive]
        public bool ShowRepeatText { get; private set; }

        public IObservable<bool> CanGenerateCode { get; }

        public CodeVerificationPageViewModel(IAccountManager accountManager,
            ISettingsService settingsService,
            IAuthorizationService authorizationService,
            INetworkHelper networkHelper,
            IDialogsService dialogsService) : base(authorizationService, settingsService)
        {
            _accountManager = accountManager;
            _authorizationService = authorizationService;
            _networkHelper = networkHelper;
            _dialogsService = dialogsService;

            _parameter = new CodeVerificationPageViewModelNavigationParameter();

            Verified = false;
            PhoneNumber = string.Empty;
            ButtonText = string.Empty;
            Code = string.Empty;

            var verifiedObservable = this.WhenAnyValue(o => o.Verified);

            ContinueCommand = this.CreateCommandFromTask(
                ContinueAsync,
                verifiedObservable
            );

            FinishRegistrationCommand = this.CreateCommandFromTask(
                FinishRegistrationAsync,
                verifiedObservable
            );

            CanGenerateCode = this.WhenAnyValue(o => o.TimerLeftover)
                .Select(timeleft => timeleft == TimeSpan.Zero);

            // True whenever the page is not busy. GenerateCode and VerifyCodeAsync set IsBusy, so
            // this holds back repeats while a request runs.
            var canGenerateCodeWhenDataNotLoading = MainContentState
                .WhenAnyValue(o => o.IsBusy)
                .Select(isBusy => !isBusy);

            // CombineLatest requires both conditions together, so a busy state ending cannot
            // re-enable the command while the timer is still running.
            var canRepeat = CanGenerateCode.CombineLatest(canGenerateCodeWhenDataNotLoading,
                (timerExpired, notBusy) => timerExpired && notBusy);

            // Merge forwards whichever source changed last, so the page also hears a busy state
            // ending while the timer is still running, and refocuses the code input then.
            CanGenerateCode = CanGenerateCode.Merge(canGenerateCodeWhenDataNotLoading);

            RepeatCommand = this.CreateCommandFromTask(RepeatAsync, canRepeat);

            // Has no can-execute condition, so it stays available while busy; CodeDidNotComeAsync
            // clears IsBusy itself.
            CodeDidNotComeCommand = this.CreateCommandFromTask(CodeDidNotComeAsync);

            ButtonCommand = RepeatCommand;

            // WhenAnyValue also emits the current empty Code at once. VerifyCodeAsync returns
            // early for that value and for every partial entry, so the server is only called for a
            // full-length entry.
            this.WhenAnyValue(o => o.Code)
                .Subscribe(code => VerifyCodeAsync(code).FireAndForget())
                .DisposeWith(SubscriptionDisposables);
        }

        public override void Prepare(CodeVerificationPageViewModelNavigationParameter parameter)
        {
            // Throws for null. The stored parameter supplies the authorization and action types
            // for every later request.
            _parameter = parameter ?? throw new ArgumentNullException(nameof(parameter));

            PhoneNumber = PhoneUtils.FormatPhoneNumber(_parameter.PhoneNumber);

            var authorizationType = _parameter.AuthorizationType;

            // Not awaited, so Prepare returns while the code is still being requested.
            GenerateCode(authorizationType).FireAndForget();
        }

        public override void ViewDisappearing()
        {
            base.ViewDisappearing();
            // The first time the first SMS limit is found exceeded on leaving, one is taken off
            // SwitchToOutCallCount and the second attempt is marked, so this adjustment happens
            // once. Reaching the second limit closes the flow.
            if (!_authorizationService.SecondAttemptToEnterSms && _authorizationService.SmsFirstLimitExceeded())
            {
                _authorizationService.SwitchToOutCallCount--;
                _authorizationService.SecondAttemptToEnterSms = true;
            }
            if (_authorizationService.SmsSecondLimitExceeded())
                CloseCommand.InvokeCommand();
        }

        private Task FinishRegistrationAsync()
        {
            return FinishRegistrationAsync(PhoneNumber);
        }

        private Task ContinueAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraAuthorizationCallCodeContinueV0());
            var task = Task.CompletedTask;

            // Only Restore moves on from here. Other action types finish through
            // FinishRegistrationAsync, so this returns a completed task for them.
            var forgotPasswordScenario = ForgotPasswordScenario(_parameter.AuthorizationActionType);
            if (forgotPasswordScenario)
            {
                // The verified Code travels with the phone number because
                // CreatePasswordPageViewModel sends it back when committing the new password.
                var navigationParameter = new CreatePasswordPageViewModelNavigationParameter
                {
                    PhoneNumber = PhoneNumber,
                    Code = Code,
                    ResetPassword = true
                };
                task = NavigationManager.ShowCreatePasswordPageAsync(navigationParameter);
            }

            return task;
        }

        private static bool ForgotPasswordScenario(UserAuthorizationActionType userAuthorization)
        {
            return userAuthorization == UserAuthorizationActionType.Restore;
        }

        private async Task RepeatAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraAuthorizationCallCodeGetSmsV0());
            // Clearing Code re-triggers VerifyCodeAsync, which clears any previous error and
            // returns early on the empty value.
            Code = string.Empty;
            // When the base class reports a call or SMS limit exceeded, another code of the same
            // authorization type is requested; otherwise the user moves to outgoing-call
            // verification.
            if (CallOrSmsLimitExceeded())
            {
                ClickstreamProvider.Instance.Send(new LorvitraAuthorizationSmsCodeGetSmsV0());
                await GenerateCode(_parameter.AuthorizationType);
            }
            else
            {
                var cleanNumber = PhoneUtils.GetCleanNumberWithoutCountryCode(PhoneNumber);
                // Always requested as Login, whatever action opened this page. A null response
                // stops here without navigating.
                var generatePhoneResponse = await _accountManager
                    .GenerateVerificationPhoneAsync(cleanNumber, UserAuthorizationActionType.Login);
                if (generatePhoneResponse is null)
                    return;

                ClickstreamProvider.Instance.Send(new LorvitraAuthorizationAuthByCallV0(nameof(CodeVerificationPageViewModel).RemoveVM()));
                var navigationParameter = new PhoneOutcomeVerificationPageNavigationParameter
                {
                    GenerateVerificationPhoneResponse = generatePhoneResponse,
                    UserPhoneNumber = PhoneNumber,
                    AuthorizationActionType = UserAuthorizationActionType.Login
                };
                await NavigationManager.ShowPhoneOutcomeVerificationPageAsync(navigationParameter);
            }
        }

        private async Task CodeDidNotComeAsync()
        {
            // Cleared directly because this command has no busy condition and may run while a
            // check or request is pending.
            MainContentState.IsBusy = false;
            Code = string.Empty;
            var result = await NavigationManager.ShowCodeDidNotComePageAsync(PhoneNumber);

            // The page result is a nullable bool; only an explicit true closes the flow.
            if (result.HasValue && result.Value)
                CloseCommand.Execute(null);
        }

        private async Task GenerateCode(UserAuthorizationType authorizationType)
        {
            if (_isCodeGenerating)
                return;

            _isCodeGenerating = true;

            try
            {
                MainContentState.IsBusy = true;
                // Both supported types map to the same length. Any other type throws before a
                // request is made, and finally still clears IsBusy and _isCodeGenerating.
                CodeLength = authorizationType switch
                {
                    UserAuthorizationType.OutCall => SmsCodeLength,
                    UserAuthorizationType.Sms => SmsCodeLength,
                    _ => throw new NotSupportedException($"Not supported authorization type: {authorizationType}")
                };
                // Sets the base class repeat wording, with the same type rule as CodeLength.
                BasicRepeatText = authorizationType switch
                {
                    UserAuthorizationType.OutCall => "повторно",
                    UserAuthorizationType.Sms => "повторно",
                    _ => throw new NotSupportedException($"Not supported authorization type: {authorizationType}")
                };

                var phoneNumber = PhoneUtils.GetClearNumberWithoutCountryCode(PhoneNumber);
                var action = _parameter.AuthorizationActionType;

                // A new code is requested only once the previous countdown has ended.
                // StartTimerAsync runs either way.
                if (IsTimerExpired())
                {
                    await GenerateCodeAsync(authorizationType, phoneNumber, action);
                }

                await StartTimerAsync();
                // Set only after StartTimerAsync completes.
                ShowRepeatText = true;
            }
            finally
            {
                MainContentState.IsBusy = false;
                _isCodeGenerating = false;
            }
        }

        private async Task GenerateCodeAsync(UserAuthorizationType authorizationType,
            string phoneNumber,
            UserAuthorizationActionType action)
        {
            var isSuccess = await _accountManager.GenerateCodeAsync(phoneNumber, authorizationType, action);
            // A successful SMS request adds to SwitchToOutCallCount, which ViewDisappearing may
            // decrement. A failed request of either type runs the VPN check instead.
            if (authorizationType == UserAuthorizationType.Sms & isSuccess)
                _authorizationService.SwitchToOutCallCount++;
            else if (!isSuccess)
            {
                ConstUtils.CheckAndNotifyVpnOn(SettingsService, _networkHelper, _dialogsService);
            }
        }

        private async Task<bool> CheckCodeAsync(string code,
            string phoneNumber,
            UserAuthorizationType authorization,
            UserAuthorizationActionType action)
        {
            var result = false;

            var showError = false;
            // Only OutCall and Sms get attempts; any other type makes no check and returns false.
            var attemptsCount = authorization == UserAuthorizationType.OutCall || authorization == UserAuthorizationType.Sms
                ? SmsCheckingAttemptsCount
                : 0;
            for (var attempt = 1; attempt <= attemptsCount; attempt++)
            {
                var lastAttempt = attempt == attemptsCount;
                // Read by the callback below, so only the last attempt's server message reaches
                // ErrorText.
                showError = lastAttempt;
                result = await _accountManager.CheckCodeAsync(phoneNumber,
                    code,
                    authorization,
                    action,
                    (a, message) => ErrorAction(message, showError));

                if (result || lastAttempt)
                    break;

                await Task.Delay(TimeSpan.FromMilliseconds(attempt * DelayStepBetweenCodeCheckingAttempts));
            }

            return result;
        }

        /// <summary>
        /// Earlier attempts stay silent, so a retry that later succeeds leaves no error on screen.
        /// </summary>
        private void ErrorAction(string message, bool showError)
        {
            if (showError)
                ErrorText = message;
        }

        private async Task VerifyCodeAsync(string code)
        {
            // Reset on every Code change, so editing the entry removes the previous error at once.
            ErrorOnVerification = false;
            ErrorText = string.Empty;

            try
            {
                // Set before the length check, so partial entries also go through busy and back
                // via finally.
                MainContentState.IsBusy = true;
                if (!CodeFilled(code))
                    return;

                var phoneNumber = PhoneUtils.GetClearNumberWithoutCountryCode(PhoneNumber);
                var authorization = _parameter.AuthorizationType;
                var action = _parameter.AuthorizationActionType;

                Verified = await CheckCodeAsync(code, phoneNumber, authorization, action);

                // The fallback message is used only when the server callback left ErrorText empty.
                if (!Verified)
                {
                    if (string.IsNullOrEmpty(ErrorText))
                        ErrorText = "Неправильный код";
                    ErrorOnVerification = true;
                    return;
                }

                // A successful check continues automatically. The switched ButtonCommand lets the
                // button run that same step again.
                var forgotPasswordScenario = ForgotPasswordScenario(_parameter.AuthorizationActionType);
                if (forgotPasswordScenario)
                {
                    ButtonCommand = ContinueCommand;
                    await ContinueAsync();
                }
                else
                {
                    ButtonCommand = FinishRegistrationCommand;
                    await FinishRegistrationAsync();
                }
            }
            catch (Exception exception)
            {
                // Exceptions from the check or from the next step are logged and not rethrown,
                // because this runs fire-and-forget from the Code subscription.
                logger.Error(exception, "Error on verify code");
            }
            finally
            {
                MainContentState.IsBusy = false;
            }
        }

        private bool CodeFilled(string code)
        {
            // With CodeLength 5, "1234" returns false and "12345" returns true; a longer entry
            // also returns false.
            return !string.IsNullOrEmpty(code) && code.Length == CodeLength;
        }
    }
}
