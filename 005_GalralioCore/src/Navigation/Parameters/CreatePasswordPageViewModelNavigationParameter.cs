
/*
 * Settable phone number, code and reset flag; both strings start empty and ResetPassword starts
 * false.
 */
namespace Galralio.Core.Navigation.Parameters
{
    public class CreatePasswordPageViewModelNavigationParameter : INavigationParameter
    {
        public string PhoneNumber { get; set; } = string.Empty;

        public bool ResetPassword { get; set; }

        public string Code { get; set; } = string.Empty;
    }
}
