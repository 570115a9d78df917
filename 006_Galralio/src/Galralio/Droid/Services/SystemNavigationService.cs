/*
 * Launches Android settings screens for the current package and answers the external purchase
 * query with false. The notification pages start from the application context, while the fallback
 * details page starts from the current activity.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Galralio.Core.Enums;
using Galralio.Core.Services.Platform;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Galralio.Droid.Services;

[Android.Runtime.Preserve(AllMembers = true)]
public class SystemNavigationService : IPlatformSystemNavigationService
{
    public void NavigateToAppSettings(AppSettingsPageType page = AppSettingsPageType.Default)
    {
        // Per-app notification settings exist from API 26. NotificationChannels also opens the
        // default channel. Every other case falls back to the app details page.
        if ((int)Build.VERSION.SdkInt >= 26)
        {
            if (page == AppSettingsPageType.Notification || page == AppSettingsPageType.NotificationChannels)
            {
                var intent = new Intent("android.settings.APP_NOTIFICATION_SETTINGS");
                intent = intent.PutExtra("android.provider.extra.APP_PACKAGE", Android.App.Application.Context.PackageName);
                if (page == AppSettingsPageType.NotificationChannels)
                {
                    intent = intent.PutExtra("android.provider.extra.CHANNEL_ID", "default_notification_channel");
                }

                // NewTask is required because the application context, not an activity, starts
                // this intent; NoHistory and ExcludeFromRecents keep the settings screen out of
                // the back stack and recents.
                intent.SetFlags(ActivityFlags.NoHistory | ActivityFlags.ExcludeFromRecents | ActivityFlags.NewTask);
                Android.App.Application.Context.StartActivity(intent);
                return;
            }
        }

        var appIntent = new Intent(
            "android.settings.APPLICATION_DETAILS_SETTINGS",
            Uri.Parse("package:" + Android.App.Application.Context.PackageName)
        );

        appIntent.SetFlags(ActivityFlags.NoHistory | ActivityFlags.ExcludeFromRecents | ActivityFlags.NewTask);
        // Unlike the branch above, this starts from the current activity, so with no activity the
        // call does nothing.
        MainActivity.CurrentActivity?.StartActivity(appIntent);
    }

    /// <summary>
    /// Completes at once with false.
    /// </summary>
    public Task<bool> NavigateToExternalPurchaseLink()
    {
        return Task.FromResult(false);
    }
}
