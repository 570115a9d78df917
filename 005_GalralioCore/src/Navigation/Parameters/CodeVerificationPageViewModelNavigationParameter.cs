/*
 * Settable bag of a phone number, an authorization type and an authorization action type; the
 * phone number starts as an empty string rather than null.
 */
using Galralio.Core.Enums;

namespace Galralio.Core.Navigation.Parameters
{
    public class CodeVerificationPageViewModelNavigationParameter : INavigationParameter
    {
        public string PhoneNumber { get; set; } = string.Empty;

        public UserAuthorizationType AuthorizationType { get; set; }

        public UserAuthorizationActionType AuthorizationActionType { get; set; }
    }
}
