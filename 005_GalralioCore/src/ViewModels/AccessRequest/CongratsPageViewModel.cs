/*
 * Final onboarding page: creating it ends onboarding, and its accept command opens the main page.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Extensions;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.AccessRequest;

public class CongratsPageViewModel : BasePageViewModel
{
    public CongratsPageViewModel(ISettingsService settingsService)
    {
        AcceptCommand = this.CreateCommandFromTask(NextAsync);
        // The flag is cleared as soon as the page is constructed, not when the user accepts, so
        // onboarding counts as finished even if the user never taps.
        settingsService.IsOnboarding = false;
    }

    public ICommand AcceptCommand { get; }


    private async Task NextAsync()
    {
        await NavigationManager.ShowMainPageAsync();
    }
}
