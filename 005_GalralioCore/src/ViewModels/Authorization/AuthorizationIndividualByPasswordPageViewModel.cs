/*
 * Gives the individual password-login page its own concrete view model type without adding
 * behaviour: it hands the three services straight to the individual authorization base, which
 * fixes the user type.
 */
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Settings;
using Galralio.Core.Services.Dialogs;

namespace Galralio.Core.ViewModels.Authorization
{
    public sealed class AuthorizationIndividualByPasswordPageViewModel : AuthorizationIndividualPageViewModel
    {
        public AuthorizationIndividualByPasswordPageViewModel(
            IAuthorizationService authorizationService,
            IDialogsService dialogsService,
            ISettingsService settingsService)
            : base
            (
                authorizationService,
                dialogsService,
                settingsService
            )
        {
        }
    }
}
