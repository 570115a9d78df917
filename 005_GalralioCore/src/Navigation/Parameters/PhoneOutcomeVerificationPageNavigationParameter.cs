/*
 * Settable bag of the user's phone number, starting empty, the generate-verification-phone
 * response and the authorization action type.
 */
using Galralio.Core.Enums;
using Galralio.Core.Models.RestResponses.Account;

namespace Galralio.Core.Navigation.Parameters
{
    public class PhoneOutcomeVerificationPageNavigationParameter : INavigationParameter
    {
        public string UserPhoneNumber { get; set; } = string.Empty;

        public GenerateVerificationPhoneResponse GenerateVerificationPhoneResponse { get; set; }

        public UserAuthorizationActionType AuthorizationActionType { get; set; }
    }
}
