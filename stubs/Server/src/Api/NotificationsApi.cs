// Stand-in for the marketplace backend's /Notifications controller (the app's INotificationsApi):
// the user's notification channels and their unread count (nothing here sends notices yet, so
// none), and the user's push settings (the seed's list, each switch as the user last set it).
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
        /// <summary>The push settings the user switched (the app's PushSetting ids), on or off.</summary>
        public Dictionary<int, bool> PushSettings { get; } = new Dictionary<int, bool>();
    }

    public partial class Store
    {
        /// <summary>The push settings (the app's HubNotificationSettingDto) with their default switches.</summary>
        public JsonArray HubSettings { get; private set; }
    }
}

namespace Server.Api
{
    public static class NotificationsApi
    {
        public static void Map(IEndpointRouteBuilder app)
        {
            var user = app.MapGroup("/Notifications").RequireAuthorization();

            user.MapGet("/Hub", () => Results.Json(Array.Empty<object>()));
            user.MapGet("/HubBadge", () => Results.Json(new { badge = 0 }));
            user.MapGet("/HubSettings", (Store store, HttpContext context) =>
                Results.Json(store.HubSettings.Select(item => HubSetting(item, store.CurrentUser(context)))));
            user.MapPost("/HubSettingSave", HubSettingSave);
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
