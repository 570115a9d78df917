/*
 * Turns Firebase Cloud Messaging payloads into Android notifications. Messages arrive through
 * OnMessageReceived, or through HandleIntent when MainActivity is not resumed, and both paths lead
 * into SendNotification. A push_ids payload only cancels earlier notifications. Other payloads
 * become a notification whose tap and action buttons reopen MainActivity with the data as extras,
 * posted at once or after an optional image download. One shared lock serialises posting and the
 * persisted counter that gives each PendingIntent its own request code.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using AndroidX.Lifecycle;
using Bumptech.Glide;
using Bumptech.Glide.Load.Engine;
using Bumptech.Glide.Request;
using Bumptech.Glide.Request.Transition;
using Galralio.Core.Common;
using Galralio.Core.Common.Helpers;
using Galralio.Core.Common.Logger;
using Galralio.Core.Extensions;
using Galralio.Core.Models;
using Galralio.Droid.Libs.Glidex;
using Firebase.Messaging;
using Serilog;

namespace Galralio.Droid.Services;

[Service(Exported = true)]
[IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
public class MessagingService : FirebaseMessagingService
{
    // Preferences key under which the next PendingIntent request code is persisted across process
    // restarts.
    private const string IntentRequestCodeCounterKey = "IntentRequestCodeCounterKey";

    // Guards both Notify and the request-code counter, since message handling and image callbacks
    // may run on different threads.
    private static readonly object _locker = new();

    public override void OnNewToken(string token)
    {
        base.OnNewToken(token);
        NotificationHelper.Instance.CurrentToken = token;
    }

    public override void OnMessageReceived(RemoteMessage message)
    {
        base.OnMessageReceived(message);

        var notification = message.GetNotification();
        var context = Application.Context;

        // The notification is posted first; the payload is then handed to the shared helper for
        // in-app processing.
        SendNotification(context, message.Data, notification);
        
        NotificationHelper.Instance.ProcessNotificationReceived(message.Data);
    }

    public override void HandleIntent(Intent intent)
    {
        // Payloads with no extras, or arriving while MainActivity is at least resumed, are left to
        // the base Firebase handling; otherwise the extras are rebuilt into a RemoteMessage so
        // this class draws the notification itself.
        if (intent.Extras == null || Xamarin.Essentials.Platform.CurrentActivity is MainActivity mainActivity && mainActivity.Lifecycle.CurrentState.IsAtLeast(Lifecycle.State.Resumed))
        {
            base.HandleIntent(intent);
            return;
        }

        try
        {
            var builder = new RemoteMessage.Builder(nameof(MessagingService));

            foreach (var key in intent.Extras.KeySet())
            {
                // Every extra is copied as a string; a null extra value throws here, and the catch
                // below then falls back to the base handling.
                builder.AddData(key, intent.Extras.Get(key).ToString());
            }

            var remoteMessage = builder.Build();
            var context = Application.Context;
            SendNotification(context, remoteMessage.Data, remoteMessage.GetNotification());
        }
        catch
        {
            // Any failure while rebuilding the message hands the intent to the base Firebase
            // handling instead.
            base.HandleIntent(intent);
        }
    }

    private static void SendNotification(
        Context context,
        IDictionary<string, string> data,
        RemoteMessage.Notification notification
    )
    {
        // push_ids carries a JSON integer array; when it is present, the message only cancels
        // those notifications and nothing new is shown.
        var pushIdsArray = data.GetStringValue("push_ids");

        if (SilentDeleteExpiredPushes(pushIdsArray, context))
        {
            return;
        }

        // When GetIntValue yields null the id is 1, so all such pushes share one notification id
        // and each replaces the one before.
        var pushId = data.GetIntValue("push_id") ?? 1;

        var intent = new Intent(context, typeof(MainActivity));
        // ClearTop closes any activities above an existing MainActivity in its task, so the tap
        // lands on MainActivity.
        intent.AddFlags(ActivityFlags.ClearTop);

        foreach (var key in data.Keys)
        {
            intent.PutExtra(key, data[key]);
        }

        var title = notification?.Title;
        var body = notification?.Body;

        // Title and body from the notification part win; the data keys title and body are used
        // only when those are blank.
        if (string.IsNullOrWhiteSpace(title))
        {
            data.TryGetValue("title", out title);
        }

        if (string.IsNullOrWhiteSpace(body))
        {
            data.TryGetValue("body", out body);
        }

        // Each PendingIntent gets a fresh request code; with a shared code and UpdateCurrent, a
        // later push would replace the extras of an earlier notification's intent.
        var mainIntent = PendingIntent.GetActivity(
            context,
            GetIntentRequestCodeAndIncrement(),
            intent,
            PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable
        );

        var notificationBuilder = new NotificationCompat.Builder(context, "default_notification_channel")
            .SetSmallIcon(Resource.Drawable.ic_notification)
            .SetColor(ContextCompat.GetColor(context, Resource.Color.colorNotificationAccent))
            .SetContentTitle(title)
            .SetContentText(body)
            .SetAutoCancel(true)
            .SetContentIntent(mainIntent);

        // custom_actions becomes action buttons; only ids known to the notification constants get
        // a button, each opening MainActivity with its action id and link extras.
        if (data.TryGetValue("custom_actions", out var value))
        {
            var actions = NotificationAction.DeserializeActions(value);

            if (actions != null)
            {
                foreach (var action in actions)
                {
                    if (ConstantsNotification.Actions.Identifiers.IsKnown(action.Id))
                    {
                        #pragma warning disable IDE0017
                        var actionIntent = new Intent(context, typeof(MainActivity));
                        actionIntent.PutExtra("action_id", action.Id);
                        actionIntent.PutExtra("open_link", action.OpenLink);
                        actionIntent.PutExtra("open_link_destination", action.OpenLinkDestination);
                        actionIntent.PutExtra("open_link_analytics", action.OpenLinkAnalytics);
                        
                        var actionPendingIntent = PendingIntent.GetActivity(
                            context,
                            GetIntentRequestCodeAndIncrement(),
                            actionIntent,
                            PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable
                        );

                        // Icon 0 means the button has no icon; its title is looked up in the
                        // constants by action id.
                        notificationBuilder.AddAction(new NotificationCompat.Action(0, ConstantsNotification.Actions.Titles.ById(action.Id), actionPendingIntent));
                        #pragma warning restore IDE0017
                    }
                }
            }
        }

        // The image URL is taken from the notification part, or from the data key image when the
        // first is not a valid URL.
        var imageUrl = notification?.ImageUrl?.ToString();
        if (!imageUrl.IsUrl())
        {
            data.TryGetValue("image", out imageUrl);
        }

        if (imageUrl.IsUrl())
        {
            // The image is fetched at most 512 by 512 pixels, bypassing memory and disk caches,
            // with a 10000 ms timeout; both callbacks post the notification, so an image failure
            // only drops the picture.
            Glide.With(context)
                .Load(imageUrl)
                .Apply(new RequestOptions()
                    .Override(512, 512)
                    .SkipMemoryCache(true)
                    .SetDiskCacheStrategy(DiskCacheStrategy.None)
                    .Timeout(10000)
                )
                .Into(
                    new GlideCustomTarget(
                        resourceReady: (drawable, _) =>
                        {
                            // A recycled or non-bitmap result is skipped and the notification goes
                            // out without a picture; BigLargeIcon(null) hides the large icon while
                            // expanded so the picture is not shown twice.
                            if (drawable is BitmapDrawable {Bitmap: { } bm} && !bm.IsRecycled)
                            {
                                // For example a 512 by 512 bitmap at four bytes per pixel is
                                // 1048576 bytes and logs as 1048KB, since integer division drops
                                // the remainder.
                                Serilog.Log.Logger.Information($"Push image ready, bitmap size = {bm.ByteCount/1000}KB");
                                notificationBuilder
                                    .SetLargeIcon(bm)
                                    .SetStyle(new NotificationCompat.BigPictureStyle()
                                        .BigPicture(bm)
                                        .BigLargeIcon(null)
                                    );
                            }
                            
                            Notify(context, notificationBuilder, pushId);
                        },
                        loadFailed: _ =>
                        {
                            Serilog.Log.Logger.Error($"loading push image failed!");
                            Notify(context, notificationBuilder, pushId);
                        }
                        
                    )
                );
        }
        else
        {
            Notify(context, notificationBuilder, pushId);
        }
    }
    
    // Returns true for any non-empty push_ids, even when it fails to parse or parses to an empty
    // array, so the caller shows nothing; each parsed id is cancelled. AllowTrailingCommas accepts
    // input such as [1,2,].
    private static bool SilentDeleteExpiredPushes(string pushIdsArray, Context context)
    {
        if (string.IsNullOrEmpty(pushIdsArray))
        {
            return false;
        }
        
        int[] pushIds = null;
        
        try
        {
            pushIds = JsonSerializer.Deserialize<int[]>(pushIdsArray, new JsonSerializerOptions {AllowTrailingCommas = true});
        }
        catch (Exception e)
        {
            Serilog.Log.Logger.Error(e.Message);
        }

        if (pushIds.IsNullOrEmpty())
        {
            return true;
        }

        var notificationManager = NotificationManagerCompat.From(context);
        foreach (var pushId in pushIds)
        {
            notificationManager.Cancel(pushId);
        }

        return true;
    }

    private static void Notify(Context context, NotificationCompat.Builder notificationBuilder, int pushId)
    {
        // Building and posting run under the shared lock.
        lock (_locker)
        {
            var notificationManager = NotificationManagerCompat.From(context);
            notificationManager.Notify(pushId, notificationBuilder.Build());
        }
    }

    private static int GetIntentRequestCodeAndIncrement()
    {
        lock (_locker)
        {
            // Starts at 1337 when unset. Each call returns the incremented value and stores it
            // modulo int.MaxValue - 1: from 1337 the call returns and stores 1338; from 2147483645
            // it returns 2147483646 but stores 0, so the next call returns 1.
            var count = Xamarin.Essentials.Preferences.Get(IntentRequestCodeCounterKey, 1337);
            Xamarin.Essentials.Preferences.Set(IntentRequestCodeCounterKey, ++count % (int.MaxValue - 1));
            return count;
        }
    }
}
