/*
 * The location permission step. Accepting it requests location access, reports whether access was
 * granted, and sends the device's time zone offset plus coordinates when they are available. It
 * then marks permissions as requested and continues to the congrats page during onboarding, or to
 * the main page otherwise.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Common.Logger;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Models.RestRequests;
using Galralio.Core.Services.Permissions;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.AccessRequest;

public class SwitchOnLocationPageViewModel : BasePageViewModel
{
    private readonly IMobileManager _mobileManager;
    private readonly IPermissionsHelper _permissionsHelper;
    private readonly ISettingsService _settingsService;

    public SwitchOnLocationPageViewModel(
        IPermissionsHelper permissionsHelper,
        IMobileManager mobileManager,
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
        try
        {
            var request = new LocationRequest
            {
                DeviceTimezone = TimeZoneInfo.Local.BaseUtcOffset.ToString()
            };
            var locationIsGranted = await _permissionsHelper.CheckAndRequestLocationAsync(true);
            await _mobileManager.SetDeviceLocationEnabled(locationIsGranted);

            if (locationIsGranted)
            {
                var location = await HProvider.Shared.GetLastKnownLocationAsync();

                // Coordinates are set only when both are present. Otherwise the request carries
                // only the time zone.
                if (location.latitude.HasValue && location.longitude.HasValue)
                {
                    request.Lat = location.latitude;
                    request.Long = location.longitude;
                }
            }

            await _mobileManager.DetectLocation(request);
        }
        catch (Exception ex)
        {
            // Failures are logged and swallowed, so the flag and navigation below still run.
            logger.Error(ex, nameof(NextAsync));
        }

        // Set even when the permission request or location reporting failed.
        _settingsService.IsPermissionsAccessRequested = true;

        if (_settingsService.IsOnboarding)
            await NavigationManager.NavigateAsync<CongratsPageViewModel>();
        else
            await NavigationManager.ShowMainPageAsync();
    }
}
