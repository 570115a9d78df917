using Xamarin.Essentials;

namespace Galralio.Plugin.PlatformHelper.Permission
{
    /// <summary>
    /// Permission to show push notifications, checked and requested like the other runtime
    /// permissions.
    /// </summary>
    public class PushNotificationPermission : Permissions.BasePlatformPermission
    {
    }

    /// <summary>
    /// Permission to track the user's activity across apps for personal offers.
    /// </summary>
    public class TrackingPermission : Permissions.BasePlatformPermission
    {
    }
}
