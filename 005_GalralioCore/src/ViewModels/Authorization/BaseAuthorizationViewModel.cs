/*
 * Holds the shared phone-and-password login form for authorization pages. The constructor builds
 * two validated text inputs, groups them in one form, and creates the login command. Prepare fills
 * the phone field from the navigation parameter only while the field is still blank, so text the
 * user already typed survives. The login command validates the form, then calls the authorization
 * service with the digits-only phone and the password. Service errors are routed to an alert
 * dialog, and afterwards the login is stored per user type.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

using Dorvira.Clickstream.Generated.Events;

using Galralio.Core.Analytics;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Inputs;
using Galralio.Core.Common.Inputs.Validators;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Settings;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Authorization
{
    public abstract class BaseAuthorizationViewModel : BasePageViewModel<AuthorizationViewModelNavigationParameter>
    {
        #region Fields

        private readonly IAuthorizationService _authorizationService;
        private readonly UserTypeEnum _userType;

        #endregion

        #region Ctor

        public BaseAuthorizationViewModel(
            IAuthorizationService authorizationService,
            IDialogsService dialogsService,
            ISettingsService settingsService,
            UserTypeEnum userType)
        {
            _authorizationService = authorizationService;
            DialogsService = dialogsService;
            SettingsService = settingsService;
            _userType = userType;
            // The login must pass a phone validator, while the password only has to be non-empty;
            // its Russian message says the password cannot be empty.
            Login = new TextInputEntity
            {
                Value = null,
                Validator = new PhoneValidator()
            };

            Password = new TextInputEntity
            {
                Value = null,
                Validator = new NullOrEmptyValidator<string>
                {
                    NullOrEmptyError = "Пароль не может быть пустым"
                }
            };
            Form = new InputForm(Login, Password);

            LoginCommand = this.CreateCommandFromTask(LoginAsync);
        }

        #endregion

        #region Properties

        public TextInputEntity Login { get; }
        public TextInputEntity Password { get; set; }
        public InputForm Form { get; }

        public ICommand LoginCommand { get; }
        protected ISettingsService SettingsService { get; }
        protected IDialogsService DialogsService { get; }

        #endregion

        #region Methods

        public override void Prepare(AuthorizationViewModelNavigationParameter parameter)
        {
            // Blank or whitespace-only text counts as empty, so a value already in the field is
            // not replaced when the page is prepared again.
            if (string.IsNullOrWhiteSpace(Login.Value)) {
                Login.Value = parameter.Login;
            }
        }

        /// <summary>
        /// Matches the error callback the authorization service takes; the code is ignored and the
        /// alert is not awaited, so control returns to the service while the dialog shows.
        /// </summary>
        protected void ShowError(int code, string message) => DialogsService.AlertAsync(message, null, "Ок").FireAndForget();

        #endregion

        #region Command methods

        private async Task LoginAsync()
        {
            // Login is skipped once the page's cancellation source is cancelled; a null source
            // does not block it.
            if (CancellationTokenSrc is { IsCancellationRequested: true })
            {
                return;
            }

            Form.RequestValidation();
            if(!Form.IsValid) {
                return;
            }

            var userType = _userType;
            var login = Login.Value.GetDigitsOnly();
            var password = Password.Value;
            if (_userType == UserTypeEnum.Individual) {
                ClickstreamProvider.Instance.Send(new LorvitraAuthorizationByPasswordContinueV0());
            }
            var success = await _authorizationService.LoginAsync(login, password, ShowError);
            // A failed login saves an empty string, which overwrites any login previously stored
            // for this user type.
            var savedLogin = success ? login : string.Empty;
            SettingsService.SaveLogin(userType, savedLogin);
        }

        #endregion
    }
}
