/*
 * The push notification permission step. Accepting it requests push access, reports the result,
 * and waits one second. It then either skips the location page, when location access is already
 * available, or opens the location page.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Services.Permissions;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.AccessRequest;

public class SwitchOnNotificationPageViewModel : BasePageViewModel
{
    private readonly IMobileManager _mobileManager;
    private readonly IPermissionsHelper _permissionsHelper;
    private readonly ISettingsService _settingsService;

    public SwitchOnNotificationPageViewModel(IPermissionsHelper permissionsHelper, IMobileManager mobileManager,
        ISettingsService settingsService)
    {
        _permissionsHelper = permissionsHelper;
        _mobileManager = mobileManager;
        _settingsService = settingsService;

        AcceptCommand = this.CreateCommandFromTask(NextAsync);
    }

    public ICommand AcceptCommand { get; }


    private async Task NextAsync()
    {
        var pushAccepted = await _permissionsHelper.CheckAndRequestPushNotificationsAsync(true);
        await _mobileManager.SetDevicePushEnabled(pushAccepted);

        // Navigation is delayed by one second after the permission result is reported.
        await Task.Delay(1000);

        await OpenLocationRequest();
    }

    private async Task OpenLocationRequest()
    {
        // When location access is already available, the location page is skipped and the flow
        // ends the same way that page ends: the congrats page during onboarding, otherwise the
        // main page.
        if (await _permissionsHelper.CheckLocationAsync())
        {
            if (_settingsService.IsOnboarding)
                await NavigationManager.NavigateAsync<CongratsPageViewModel>();
            else
                await NavigationManager.ShowMainPageAsync();
        }
        else
        {
            await NavigationManager.NavigateAsync<SwitchOnLocationPageViewModel>();
        }
    }
}
