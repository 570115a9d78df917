// Stand-in for Xamarin.Essentials.AppInfo: the theme the system asks for, as the host's
// Xamarin.Forms platform services report it.
using Xamarin.Forms;

namespace Xamarin.Essentials
{
    public enum AppTheme
    {
        Unspecified,
        Light,
        Dark
    }

    public static class AppInfo
    {
        public static AppTheme RequestedTheme
        {
            get
            {
                switch (Device.PlatformServices?.RequestedTheme)
                {
                    case OSAppTheme.Light:
                        return AppTheme.Light;
                    case OSAppTheme.Dark:
                        return AppTheme.Dark;
                    default:
                        return AppTheme.Unspecified;
                }
            }
        }
    }
}
