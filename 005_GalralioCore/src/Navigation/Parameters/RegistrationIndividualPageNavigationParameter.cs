/*
 * Settable phone number, starting empty, and the authorization action type.
 */
using Galralio.Core.Enums;

namespace Galralio.Core.Navigation.Parameters
{
    public class RegistrationIndividualPageNavigationParameter : INavigationParameter
    {
        public string PhoneNumber { get; set; } = string.Empty;

        public UserAuthorizationActionType AuthorizationAction { get; set; }
    }
}
