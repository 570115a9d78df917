// Stand-in for the marketplace backend's /Notifications controller (the app's INotificationsApi):
// the user's notification channels (the seed's channels with each one's unread count and last
// message), a channel's messages newest first, marking messages read and the unread count, and the
// user's push settings (the seed's list, each switch as the user last set it).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server
{
    public partial class User
    {
        /// <summary>
        /// The user's notifications (the app's PushNoticeDto with its channel), from the seed's
        /// notifications of this user.
        /// </summary>
        public List<JsonObject> Notices { get; } = new List<JsonObject>();
        /// <summary>The push settings the user switched (the app's PushSetting ids), on or off.</summary>
        public Dictionary<int, bool> PushSettings { get; } = new Dictionary<int, bool>();
    }

    public partial class Store
    {
        /// <summary>
        /// The notification channels every user has (channel, title, description, analyticKey).
        /// </summary>
        public JsonArray NoticeChannels { get; private set; }

        private void LoadNotices(JsonObject seed)
        {
            NoticeChannels = seed["notificationChannels"].AsArray();
            foreach (var item in seed["notifications"].AsArray())
            {
                _users.First(u => u.Id == (int)item["userId"]).Notices.Add(item.DeepClone().AsObject());
            }
        }

        public JsonObject[] NoticesOf(User user, int? channel = null)
        {
            lock (_gate)
            {
                return user.Notices.Where(n => channel == null || (int)n["channel"] == channel)
                    .OrderByDescending(n => DateTimeOffset.Parse((string)n["time"])).ToArray();
            }
        }

        public int UnreadCount(User user) => NoticesOf(user).Count(n => !(bool)n["isRead"]);

        /// <summary>
        /// Marks read the user's notices that the condition picks.
        /// </summary>
        public void MarkRead(User user, Func<JsonObject, bool> which)
        {
            lock (_gate)
            {
                foreach (var notice in user.Notices.Where(which))
                {
                    notice["isRead"] = true;
                }
            }
        }
        /// <summary>The push settings (the app's HubNotificationSettingDto) with their default switches.</summary>
        public JsonArray HubSettings { get; private set; }
    }
}

namespace Server.Api
{
    public static class NotificationsApi
    {
        public class MessageFilter { public int ChannelId { get; set; } public bool? UnRead { get; set; } }
        public class ChannelRequest { public int Take { get; set; } public int Skip { get; set; } public MessageFilter Filter { get; set; } }

        public static void Map(IEndpointRouteBuilder app)
        {
            var user = app.MapGroup("/Notifications").RequireAuthorization();

            user.MapGet("/Hub", Hub);
            user.MapGet("/HubBadge", (Store store, HttpContext context) => With(store, context, u => Results.Json(new { badge = store.UnreadCount(u) })));
            user.MapPost("/Channel", Channel);
            user.MapPost("/Read", (Guid[] pushIds, Store store, HttpContext context) =>
                Read(store, context, n => pushIds.Contains((Guid)n["id"])));
            user.MapGet("/ReadPush/{pushId}", (Guid pushId, Store store, HttpContext context) =>
                Read(store, context, n => (Guid)n["id"] == pushId));
            user.MapGet("/ReadPushes/{channelId}", (int channelId, Store store, HttpContext context) =>
                Read(store, context, n => (int)n["channel"] == channelId));
            user.MapGet("/HubSettings", (Store store, HttpContext context) =>
                Results.Json(store.HubSettings.Select(item => HubSetting(item, store.CurrentUser(context)))));
            user.MapPost("/HubSettingSave", HubSettingSave);
        }

        /// <summary>
        /// The channels (the app's NotificationChannelDto) with the user's unread count and the last
        /// notice of each; a channel with none has no date and no message.
        /// </summary>
        private static IResult Hub(Store store, HttpContext context) => With(store, context, u => Results.Json(
            store.NoticeChannels.Select(channel =>
            {
                var notices = store.NoticesOf(u, (int)channel["channel"]);
                return new
                {
                    channel = (int)channel["channel"],
                    title = (string)channel["title"],
                    description = (string)channel["description"],
                    analyticKey = (string)channel["analyticKey"],
                    badge = notices.Count(n => !(bool)n["isRead"]),
                    lastNotificationDate = (string)notices.FirstOrDefault()?["time"],
                    lastNotificationMessage = (string)notices.FirstOrDefault()?["message"]
                };
            })));

        /// <summary>
        /// A page of the channel's notices, newest first (the app's PushNoticeTotalDto), with the
        /// channel's total and unread counts; UnRead asks for only unread (true) or read (false).
        /// </summary>
        private static IResult Channel(ChannelRequest body, Store store, HttpContext context) => With(store, context, u =>
        {
            var notices = store.NoticesOf(u, body.Filter?.ChannelId)
                .Where(n => body.Filter?.UnRead == null || body.Filter.UnRead == !(bool)n["isRead"]).ToArray();
            return Results.Json(new
            {
                totalCount = notices.Length,
                totalUnRead = notices.Count(n => !(bool)n["isRead"]),
                items = notices.Skip(body.Skip).Take(body.Take > 0 ? body.Take : notices.Length)
            });
        });

        private static IResult Read(Store store, HttpContext context, Func<JsonObject, bool> which) => With(store, context, u =>
        {
            store.MarkRead(u, which);
            return Replies.Ok();
        });

        private static IResult With(Store store, HttpContext context, Func<User, IResult> reply)
        {
            var current = store.CurrentUser(context);
            return current == null ? Results.Unauthorized() : reply(current);
        }

        public class PushSettingRequest { public int Setting { get; set; } public bool On { get; set; } }

        /// <summary>A setting of the seed's list, its switch (and its inner ones) as the user set them.</summary>
        private static JsonNode HubSetting(JsonNode item, User user)
        {
            var setting = item.DeepClone();
            if (setting["switcher"] != null && user.PushSettings.TryGetValue((int)setting["settingType"], out var on))
            {
                setting["switcher"] = on;
            }

            setting["innerSettings"] = new JsonArray((item["innerSettings"]?.AsArray() ?? new JsonArray()).Select(inner => HubSetting(inner, user)).ToArray());
            return setting;
        }

        /// <summary>Turns one of the listed settings on or off for the user.</summary>
        private static IResult HubSettingSave(PushSettingRequest body, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            var all = store.HubSettings.SelectMany(item => (item["innerSettings"]?.AsArray() ?? new JsonArray()).Prepend(item));
            if (!all.Any(item => (int)item["settingType"] == body.Setting))
            {
                return Replies.Refused("Нет такой настройки");
            }

            current.PushSettings[body.Setting] = body.On;
            store.Console.WriteLine($"[push] {current.Phone}: setting {body.Setting} {(body.On ? "on" : "off")}");
            return Replies.Ok();
        }
    }
}
