/*
 * Reports whether notifications can reach the user and sets the app icon badge. From API 26
 * notifications count as enabled only when the system switch is on and at least one channel has
 * importance above None; below 26 only the system switch is read. Badge errors are logged rather
 * than thrown.
 */
using System;
using System.Linq;
using Android.OS;
using Galralio.Core.Common.Logger;
using Galralio.Core.Extensions;
using Galralio.Core.Services.Platform;
using Firebase;
using Serilog;
using Xamarin.Essentials;
using Xamarin.Forms.Internals;

namespace Galralio.Droid.Services;

[Android.Runtime.Preserve(AllMembers = true)]
public class NotificationsHelper : INotificationsHelper
{
    private readonly ILogger _logger;
    
    public NotificationsHelper()
    {
        _logger = this.Logger();
    }

    public bool Enabled
    {
        get
        {
            var mainActivity = MainActivity.CurrentActivity;

            // Both branches build the manager from the current activity; the API 26 branch also
            // requires HasAvailableChannels, which queries the manager again.
            if ((int)Build.VERSION.SdkInt >= 26)
            {
                var notificationManager = AndroidX.Core.App.NotificationManagerCompat.From(mainActivity);

                var pushEnabled = notificationManager.AreNotificationsEnabled();

                return pushEnabled && HasAvailableChannels;
            }
            
            var notificationManagerLow = AndroidX.Core.App.NotificationManagerCompat.From(mainActivity); 
            return notificationManagerLow.AreNotificationsEnabled();
        }
    }
    
    public void SetBadge(int badgeNumber = 0)
    {
        try
        {
            global::Plugin.Badge.Badge.Current.SetBadge(badgeNumber);
        }
        catch (Exception e)
        {
            _logger.Error(e);
        }
    }

    public void IncreaseBadge()
    {
    }

    public void DecreaseBadge()
    {
    }

    public bool HasAvailableChannels
    {
        get
        {
            if ((int)Build.VERSION.SdkInt >= 26)
            {
                var notificationManager = AndroidX.Core.App.NotificationManagerCompat.From(MainActivity.CurrentActivity);

                if (!notificationManager.NotificationChannels.IsNullOrEmpty())
                {
                    // One channel with any importance other than None is enough: one blocked
                    // channel plus one default channel gives true.
                    return notificationManager.NotificationChannels.Any(channel => channel.Importance != Android.App.NotificationImportance.None);
                }

                // From API 26, having no channels at all means nothing can be shown, so this
                // reports false.
                _logger.Warning("Notification channels is not created!");
                return false;
            }

            // Channels do not exist before API 26, so the check passes there.
            return true;
        }
    }
}
