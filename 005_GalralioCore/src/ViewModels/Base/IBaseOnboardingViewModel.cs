/*
 * Onboarding view model with one call that shares its class name.
 */
namespace Galralio.Core.ViewModels.Base
{
    public interface IBaseOnboardingViewModel
    {
        void ShareViewModelClassName();
    }
}
