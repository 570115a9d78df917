/*
 * Adds a forgot-password command to the individual authorization screen on top of the shared login
 * form. The command sends a clickstream event, reduces the entered login to a bare number without
 * country code, and opens the individual registration page in restore mode with that number.
 * Password recovery therefore reuses the registration flow rather than a separate screen.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

using Dorvira.Clickstream.Generated.Events;

using Galralio.Core.Analytics;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Settings;
using Galralio.Core.Services.Dialogs;

namespace Galralio.Core.ViewModels.Authorization
{
    public class AuthorizationIndividualPageViewModel : BaseAuthorizationViewModel
    {
        /// <summary>
        /// Passing UserTypeEnum.Individual makes the base login command send its individual-only
        /// clickstream event.
        /// </summary>
        public AuthorizationIndividualPageViewModel(
            IAuthorizationService authorizationService,
            IDialogsService dialogsService,
            ISettingsService settingsService)
            : base
            (
                authorizationService,
                dialogsService,
                settingsService,
                UserTypeEnum.Individual
            )
        {
            ForgotPasswordCommand = this.CreateCommandFromTask(ForgotPasswordAsync);
        }

        public ICommand ForgotPasswordCommand { get; }

        private async Task ForgotPasswordAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraAuthorizationByPasswordForgotV0());
            // Unlike the login command, this path runs no form validation first, so the number
            // passed on comes from whatever the field currently holds.
            var clearNumber = PhoneUtils.GetClearNumberWithoutCountryCode(Login.Value);
            var parameter = new RegistrationIndividualPageNavigationParameter
            {
                PhoneNumber = clearNumber,
                AuthorizationAction = UserAuthorizationActionType.Restore
            };
            await NavigationManager.ShowRegistrationIndividualPageAsync(parameter);
        }
    }
}
