
/*
 * Two settable flags for car onboarding, both false until set.
 */
namespace Galralio.Core.Navigation.Parameters
{
    public class MyCarOnboardingNavigationParameter : INavigationParameter
    {
        public bool CarAddedAtLeastOnce { get; set; }
        
        public bool IsBack { get; set; }
    }
}
