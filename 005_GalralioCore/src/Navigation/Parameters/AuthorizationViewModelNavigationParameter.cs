/*
 * Passes a login string to the authorization view model, defaulting to empty rather than null.
 */
namespace Galralio.Core.Navigation.Parameters;

public class AuthorizationViewModelNavigationParameter : INavigationParameter
{
    public string Login { get; set; } = string.Empty;
}
