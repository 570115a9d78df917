/*
 * Phone-entry page for login, registration and restore. As the entered number becomes valid, it
 * asks the server how this login may authenticate, then sends the user to password entry, SMS code
 * verification or outgoing-call verification. Each change of the input's validation result fires
 * CheckCanSendRequestAsync, which sets CanSendRequest and stores the authorization type and limits
 * that ContinueAsync and SendRequestAsync read later. Prepare picks the command the main button
 * runs. ResetAuthorizationData clears SMS counters only when the number differs from the one last
 * continued with.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Inputs;
using Galralio.Core.Common.Inputs.Validators;
using Galralio.Core.Common.Inputs.Validators.Base;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Account;
using Galralio.Core.Models.Dto.Account;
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
    public class RegistrationIndividualPageViewModel : BasePageViewModel<RegistrationIndividualPageNavigationParameter>
    {
        private readonly IAccountManager _accountManager;
        private readonly IDialogsService _dialogsService;
        private readonly ISettingsService _settingsService;
        private readonly IAuthorizationService _authorizationService;
        private readonly INetworkHelper _networkHelper;

        /// <summary>
        /// Number used on the last continue; ResetAuthorizationData compares against it to detect a
        /// changed phone.
        /// </summary>
        private string _oldPhoneNumber = string.Empty;
        private UserAuthorizationActionType _authorizationAction;
        /// <summary>
        /// Starts as Password and is replaced by the server's answer in CheckCanSendRequestAsync.
        /// </summary>
        private UserAuthorizationType _authorizationType;

        public RegistrationIndividualPageViewModel(
            IAccountManager accountManager,
            IDialogsService dialogsService,
            ISettingsService settingsService,
            IAuthorizationService authorizationService,
            INetworkHelper networkHelper)
        {
            _accountManager = accountManager;
            _dialogsService = dialogsService;
            _settingsService = settingsService;
            _authorizationService = authorizationService;
            _networkHelper = networkHelper;

            PhoneNumber = new TextInputEntity(new PhoneValidator());
            IsCheckingLogin = false;
            CanSendRequest = false;
            _authorizationType = UserAuthorizationType.Password;

            var isValidObsevable = this.WhenAnyValue(o => o.PhoneNumber.IsValidationValid);
            // Continue is enabled only while the phone input passes validation.
            ContinueCommand = this.CreateCommandFromTask(ContinueAsync, isValidObsevable);

            var sendRequestObservable = this.WhenAnyValue(o => o.CanSendRequest);
            // Send request is enabled only after a server check has succeeded.
            SendRequestCommand = this.CreateCommandFromTask(SendRequestAsync, sendRequestObservable);

            EnterIndividualByPasswordCommand = this.CreateCommandFromTask(EnterIndividualByPasswordAsync);

            // Every validation change reruns the server check without awaiting it. The
            // subscription ends with SubscriptionDisposables.
            this.WhenAnyValue(o => o.PhoneNumber.ValidationResult)
                .Subscribe(phone =>
                {
                    CheckCanSendRequestAsync().FireAndForget();
                })
                .DisposeWith(SubscriptionDisposables);
        }

        [Reactive]
        public ICommand ButtonCommand { get; private set; }

        public ICommand EnterIndividualByPasswordCommand { get; }

        public TextInputEntity PhoneNumber { get; }

        [Reactive]
        public bool IsCheckingLogin { get; set; }

        [Reactive]
        public bool ShowIhavePassword { get; private set; }

        [Reactive]
        private bool CanSendRequest { get; set; }

        private ICommand ContinueCommand { get; }

        private ICommand SendRequestCommand { get; }

        public override void Prepare(RegistrationIndividualPageNavigationParameter parameter)
        {
            _authorizationAction = parameter.AuthorizationAction;
            PhoneNumber.Value = parameter.PhoneNumber;
            // Restore hides the password option; Login and Register show it.
            ShowIhavePassword = _authorizationAction != UserAuthorizationActionType.Restore;

            // Login goes through ContinueAsync, which may choose password entry. Register and
            // Restore send the verification request directly.
            switch (_authorizationAction)
            {
                case UserAuthorizationActionType.Login:
                    ButtonCommand = ContinueCommand;
                    break;

                case UserAuthorizationActionType.Register:
                case UserAuthorizationActionType.Restore:
                    ButtonCommand = SendRequestCommand;
                    break;

                default:
                    // Any other action value throws.
                    throw new NotSupportedException($"Authorization action not supported: {_authorizationAction}");
            }
        }

        private Task EnterIndividualByPasswordAsync()
        {
            // The password page receives the number after GetClearNumberWithoutCountryCode.
            var login = PhoneUtils.GetClearNumberWithoutCountryCode(PhoneNumber.Value);

            var navigationParams = new AuthorizationViewModelNavigationParameter
            {
                Login = login
            };

            ClickstreamProvider.Instance.Send(new LorvitraAuthorizationByPasswordV0());
            return NavigationManager.ShowAuthorizationIndividualByPasswordPageAsync(navigationParams);
        }

        private async Task CheckCanSendRequestAsync()
        {
            try
            {
                // Cleared first, so Send stays disabled while the number is rechecked or
                // incomplete.
                CanSendRequest = false;
                // Skips when the number is not fully entered or a check is already running.
                if (PhoneUtils.PhoneNumberFilled(PhoneNumber.Value) && !IsCheckingLogin)
                {
                    IsCheckingLogin = true;
                    var phone = PhoneUtils.GetClearNumberWithoutCountryCode(PhoneNumber.Value);
                    var registerType = _authorizationAction;

                    var checkLoginResponse = await _accountManager.CheckLoginAsync(
                        phone,
                        registerType,
                        _settingsService.DeviceId,
                        (_, message) =>
                        {
                            PhoneNumber.SetValidation(ValidationResult.Invalid("Что-то пошло не так, повторите попытку входа позже"));
                            _dialogsService.AlertAsync(message).FireAndForget();
                        });

                    if (checkLoginResponse is not null)
                    {
                        _authorizationType = checkLoginResponse.AuthorizationType;
                        // Saves the server's out-call limit and help-popup flag on the
                        // authorization service for later attempts.
                        _authorizationService.SwitchToOutCallLimit = checkLoginResponse.SwitchToOutCall;
                        _authorizationService.ShowHelpPopup = checkLoginResponse.ShowHelpPopup;
                        CanSendRequest = true;
                    }
                    else
                    {
                        // With no response, checks for an active VPN and notifies about it.
                        CheckIsVpnOn();
                    }
                }
            }
            catch (Exception ex)
            {
                // The VPN state is added to the log message.
                var isVpnOn = CheckIsVpnOn();
                logger.Error(ex, $"Error on check login. VPN: {isVpnOn}");
            }
            finally
            {
                // Runs whether or not a check was made, so the flag is false after every call.
                IsCheckingLogin = false;
            }
        }

        private bool CheckIsVpnOn() =>
            ConstUtils.CheckAndNotifyVpnOn(
                _settingsService,
                _networkHelper,
                _dialogsService);

        private async Task ContinueAsync()
        {
            ResetAuthorizationData();

            // Stops if the page's cancellation source was already cancelled. A null source counts
            // as not cancelled.
            if (CancellationTokenSrc?.IsCancellationRequested ?? false)
            {
                return;
            }

            ClickstreamProvider.Instance.Send(new LorvitraAuthorizationPhoneContinueV0());
            // Worked cases: Login with a Password type, or with a failed or pending server check,
            // opens password entry. Login with another type and a successful check, or any
            // Restore, goes to SendRequestAsync.
            if ((_authorizationType == UserAuthorizationType.Password || !CanSendRequest)
                && _authorizationAction != UserAuthorizationActionType.Restore)
            {
                var navigationParams = new AuthorizationViewModelNavigationParameter
                {
                    Login = PhoneNumber.Value
                };

                await NavigationManager.ShowAuthorizationIndividualPageAsync(navigationParams);
            }
            else
            {
                await SendRequestAsync();
            }
        }

        private async Task SendRequestAsync()
        {
            // Returns silently until a server check has succeeded.
            if (!CanSendRequest)
            {
                return;
            }

            // An OutCall type, or an exceeded second SMS limit, switches to phone-call
            // verification; otherwise the SMS code page is used.
            if (_authorizationType == UserAuthorizationType.OutCall || _authorizationService.SmsSecondLimitExceeded())
            {
                var phone = PhoneUtils.GetCleanNumberWithoutCountryCode(PhoneNumber.Value);
                var response = await _accountManager.GenerateVerificationPhoneAsync(phone, _authorizationAction);
                // With no generated call data, the user stays on this page.
                if (response is null)
                {
                    return;
                }

                var navigationParameter = new PhoneOutcomeVerificationPageNavigationParameter
                {
                    GenerateVerificationPhoneResponse = response,
                    UserPhoneNumber = PhoneNumber.Value,
                    AuthorizationActionType = _authorizationAction
                };

                await NavigationManager.ShowPhoneOutcomeVerificationPageAsync(navigationParameter);
            }
            else
            {
                var navigationParams = new CodeVerificationPageViewModelNavigationParameter
                {
                    AuthorizationType = _authorizationType,
                    AuthorizationActionType = _authorizationAction,
                    PhoneNumber = PhoneNumber.Value
                };

                // Saved in settings before navigation; this is the only place here that assigns
                // it.
                _settingsService.UserAuthorizationType = _authorizationType;
                await NavigationManager.ShowCodeVerificationPageAsync(navigationParams);
            }
        }

        private void ResetAuthorizationData()
        {
            // An unchanged number keeps the counters, so continuing again with the same phone does
            // not reset SMS limits.
            if (_oldPhoneNumber == PhoneNumber.Value)
            {
                return;
            }

            _oldPhoneNumber = PhoneNumber.Value;
            // A new number starts with a zero out-call count, no second SMS attempt and no
            // recorded last SMS time.
            _authorizationService.SwitchToOutCallCount = 0;
            _authorizationService.SecondAttemptToEnterSms = false;
            _settingsService.LastSmsRequestTime = null;
        }
    }
}
