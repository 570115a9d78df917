
/*
 * Carries a title and a button text, both fixed in the constructor and stored even if null.
 */
namespace Galralio.Core.Navigation.Parameters
{
    public class PaymentAccessLandingNavigationParameter : INavigationParameter
    {
        public PaymentAccessLandingNavigationParameter(string title, string buttonText)
        {
            Title = title;
            ButtonText = buttonText;
        }

        public string Title { get; }

        public string ButtonText { get; }
    }
}
