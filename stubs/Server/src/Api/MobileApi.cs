// Stand-in for the marketplace backend's /Mobile controller (the app's IMobileApi): what the app
// asks at start (constants, flags, push settings, demo access, installation), the device
// switches it reports (the search's push among them) and the user's detected region.
using System;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;

namespace Server.Api
{
    public static class MobileApi
    {
        public class TokenRequest { public string Token { get; set; } public int Os { get; set; } public string Version { get; set; } }

        public static void Map(IEndpointRouteBuilder app)
        {
            var g = app.MapGroup("/Mobile");
            var user = app.MapGroup("/Mobile").RequireAuthorization();

            g.MapGet("/Constants", Constants);
            g.MapGet("/GetFirebaseSettings", (Store store) => Results.Json(store.Settings["firebase"]));
            g.MapPost("/CheckDemoAccess", ([FromBody] string token, int? utcHoursOffset, Store store) =>
                Results.Json(((bool?)store.Settings["demoAccess"] ?? false) ? "true" : "false"));
            g.MapMethods("/DemoAccess", new[] { "HEAD" }, () => Results.Ok());
            g.MapPost("/Installation", Installation);
            g.MapPost("/RegisterToken", RegisterToken);
            g.MapPost("/UnregisterToken", (TokenRequest body) => Results.Ok());
            g.MapGet("/GetPopups", () => Results.Json(Array.Empty<object>()));
            g.MapGet("/GetDynamicTexts", () => Results.Json(Array.Empty<object>()));

            user.MapGet("/Ping", () => Results.Ok());
            user.MapGet("/GetFlags", GetFlags);
            user.MapPost("/SetDevicePushEnabled", ([FromBody] bool value, Store store, HttpContext context) =>
                Set(store, context, u => u.DevicePushEnabled = value));
            user.MapPost("/SetSearchPushEnabled", ([FromBody] bool value, Store store, HttpContext context) =>
                Set(store, context, u => u.DevicePushEnabled = value));
            user.MapPost("/SetDeviceLocationEnabled", ([FromBody] bool value, Store store, HttpContext context) =>
                Set(store, context, u => u.DeviceLocationEnabled = value));
            user.MapPost("/SendOnboardingAnswers", ([FromBody] JsonArray answers, Store store, HttpContext context) =>
                Set(store, context, u => u.Onboarded = true));
            user.MapPost("/DetectLocation", DetectLocation);
        }

        public class LocationRequest { public string Ip { get; set; } public double? Lat { get; set; } public double? Long { get; set; } public string DeviceTimezone { get; set; } }

        /// <summary>
        /// The region of the user, as far as the server knows it (the app's LocationResponse); no
        /// coordinates are looked up here, so a user with no region gets none.
        /// </summary>
        private static IResult DetectLocation(LocationRequest body, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            var region = store.FindRegion(current.RegionId);
            return Results.Json(new
            {
                userId = current.Id,
                name = (string)region?["name"],
                ip = body?.Ip ?? context.Connection.RemoteIpAddress?.ToString(),
                regionId = current.RegionId
            });
        }

        private static IResult Constants(string platform, Store store) => Results.Json(new
        {
            termsOfUse = (string)store.Settings["termsOfUse"],
            privacyPolicy = (string)store.Settings["privacyPolicy"],
            contractOfSale = (string)store.Settings["contractOfSale"],
            minVersionForXamarinIos = (string)store.Settings["minVersionForXamarinIos"],
            minVersionForXamarinAndroid = (string)store.Settings["minVersionForXamarinAndroid"],
            minVersionForXamarinHuawei = (string)store.Settings["minVersionForXamarinHuawei"]
        });

        /// <summary>
        /// Onboarding is asked of a user until their onboarding answers came in.
        /// </summary>
        private static IResult GetFlags(Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            return Results.Json(new
            {
                needEmail = string.IsNullOrEmpty(current.Email),
                allowAdsOrInfoMailing = (bool?)null,
                action = current.LastAction,
                showOnboarding = !current.Onboarded
            });
        }

        private static IResult Installation(JsonObject body, Store store)
        {
            store.AddInstallation(body);
            return Results.Ok();
        }

        private static IResult RegisterToken(TokenRequest body, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current != null)
            {
                current.PushToken = body.Token;
            }

            return Results.Ok();
        }

        private static IResult Set(Store store, HttpContext context, Action<User> change)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            change(current);
            return Results.Ok();
        }
    }
}
