/*
 * Opens the app settings screen, using the Default page type unless another is given.
 */
using Galralio.Core.Enums;

namespace Galralio.Core.Services.Platform
{
    public interface IPlatformSystemNavigationService
    {
        void NavigateToAppSettings(AppSettingsPageType page = AppSettingsPageType.Default);
    }
}
