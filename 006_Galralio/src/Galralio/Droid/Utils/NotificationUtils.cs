/*
 * Sets up push notifications. One method fetches the Firebase messaging token into
 * NotificationHelper. The other creates the default notification channel and logs every channel
 * the app has.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Firebase.Messaging;
using Galralio.Core.Common.Helpers;
using Galralio.Droid.Listeners;
using Serilog;

namespace Galralio.Droid.Utils;

public static class NotificationUtils
{
    // Регистрация слушателя для получения Firebase токена
    public static void InitTokenListener()
    {
        // The delegate is the success callback. The same listener is also attached for cancel,
        // completion and failure, where it only logs.
        var listener = new GmsTaskListener(
            token => NotificationHelper.Instance.CurrentToken = token?.ToString());
        
        FirebaseMessaging.Instance.GetToken()
            .AddOnCanceledListener(listener)
            .AddOnCompleteListener(listener)
            .AddOnFailureListener(listener)
            .AddOnSuccessListener(listener);
    }
    
    public static void CreateNotificationChannel(Context context)
    {
        // Notification channels exist only from API 26, so older versions do nothing here.
        if ((int)Build.VERSION.SdkInt >= 26)
        {
            var notificationChannel = new NotificationChannel("default_notification_channel",
                "General",
                NotificationImportance.Max);
            
            // Passing the channel's own CanShowBadge value leaves badge display at its current
            // setting.
            notificationChannel.SetShowBadge(notificationChannel.CanShowBadge());
            
            var notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);
            notificationManager.CreateNotificationChannel(notificationChannel);
            
            var notificationChannels = notificationManager.NotificationChannels;

            notificationChannels?.ToList().ForEach(channel =>
            {
                Log.Logger.Information(
                    "NotificationChannel Id=" + channel.Id + ", Name=" + channel.Name +
                    ", Importance=" + channel.Importance);
            });
        }
    }
}
