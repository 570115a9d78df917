// Stand-in for the marketplace backend's /Mobile controller (the app's IMobileApi): what the app
// asks at start (constants, flags, push settings, demo access, installation), the device
// switches it reports (the search's push among them) and the user's detected region; the analytics
// events it also sends here are taken and not kept; the wheel of fortune (the seed's wheelOfFortune): the wheels a user may spin,
// the discount each drops (drawn when the wheel is first shown to the user) and, on the spin, a
// promo code with that discount given to the user; the tooltip walkthroughs a user has still to see
// (the seed's onboardings flags), each done once.
using System;
using System.Collections.Generic;
using System.Linq;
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
            user.MapPost("/Event", (JsonObject data) => Results.Ok());
            user.MapPost("/CompleteTooltipOnboarding", (JsonObject body, Store store, HttpContext context) =>
                Set(store, context, u => u.Onboardings &= ~((int?)body["onboarding"] ?? 0)));
            user.MapGet("/InitWheelOfFortune", (string type, Store store, HttpContext context) => Wheel(store, context, type, false));
            user.MapGet("/SpinTheWheelOfFortune", (string type, Store store, HttpContext context) => Wheel(store, context, type, true));
        }

        /// <summary>
        /// The user's wheel of the type (the app's WheelFortuneType, by name or number) in the shape
        /// of the app's WheelOfFortuneResponse; spun, it gives the user its promo code and is gone.
        /// </summary>
        private static IResult Wheel(Store store, HttpContext context, string type, bool spin)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            var wheel = int.TryParse(type, out var number) ? number : Array.IndexOf(new[] { null, "Trial", "Adp" }, type);
            var discount = store.WheelDiscount(current, wheel);
            if (discount == null)
            {
                return Replies.Refused("Колесо фортуны недоступно");
            }

            var code = spin ? store.SpinWheel(current, wheel, discount.Value) : null;
            return Results.Json(new
            {
                allDiscounts = store.WheelOfFortune["discounts"],
                droppedDiscount = discount,
                defaultLink = (string)store.WheelOfFortune["defaultLink"],
                droppedLink = string.Format((string)store.WheelOfFortune["droppedLink"], discount),
                darkDefaultLink = (string)store.WheelOfFortune["darkDefaultLink"],
                darkDroppedLink = string.Format((string)store.WheelOfFortune["darkDroppedLink"], discount),
                message = code == null ? null : string.Format((string)store.WheelOfFortune["message"], discount, code["code"])
            });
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

        private static IResult Constants(string platform, Store store, HttpContext context) => Results.Json(new
        {
            termsOfUse = (string)store.Settings["termsOfUse"],
            privacyPolicy = (string)store.Settings["privacyPolicy"],
            // The sample contract is a file the server serves (the seed's webPages), at its own address.
            contractOfSale = $"{context.Request.Scheme}://{context.Request.Host}{(string)store.Settings["contractOfSale"]}",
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

namespace Server
{
    public partial class User
    {
        private int? _onboardings;

        /// <summary>The tooltip walkthroughs (the app's TooltipOnboardings flags) the user has still to see.</summary>
        public int Onboardings
        {
            get => _onboardings ??= (int?)Seed?["onboardings"] ?? 0;
            set => _onboardings = value;
        }

        private List<int> _wheels;

        /// <summary>The wheel types the user may still spin (the seed's allowWheelFortunes at first).</summary>
        public List<int> Wheels => _wheels ??= Seed?["allowWheelFortunes"]?.AsArray().Select(t => (int)t).ToList() ?? new List<int>();

        /// <summary>The discount each of the user's wheels drops, drawn when it is first shown.</summary>
        public Dictionary<int, int> WheelDiscounts { get; } = new Dictionary<int, int>();
    }

    public partial class Store
    {
        /// <summary>The wheel's slices (discounts), its pictures, the spin's message and the prize code's form.</summary>
        public JsonObject WheelOfFortune { get; private set; }

        private void LoadWheelOfFortune(JsonObject seed) => WheelOfFortune = seed["wheelOfFortune"].AsObject();

        /// <summary>The discount the user's wheel of the type drops, or null when the user may not spin it.</summary>
        public int? WheelDiscount(User user, int wheel)
        {
            lock (_gate)
            {
                if (!user.Wheels.Contains(wheel))
                {
                    return null;
                }

                var discounts = WheelOfFortune["discounts"].AsArray();
                if (!user.WheelDiscounts.TryGetValue(wheel, out var discount))
                {
                    user.WheelDiscounts[wheel] = discount = (int)discounts[_random.Next(discounts.Count)];
                }

                return discount;
            }
        }

        /// <summary>
        /// The user spins the wheel: it is used up, and a promo code with its discount (the seed's
        /// prize, valid until the end of the next day) is given to the user.
        /// </summary>
        public JsonObject SpinWheel(User user, int wheel, int discount)
        {
            JsonObject code;
            lock (_gate)
            {
                user.Wheels.Remove(wheel);
                code = WheelOfFortune["prize"].DeepClone().AsObject();
                code["id"] = PromoCodes.Select(item => (int)item["id"]).DefaultIfEmpty(0).Max() + 1;
                code["code"] = $"WHEEL{discount}-{_random.Next(1000, 10000)}";
                code["discount"] = discount;
                code["userIds"] = new JsonArray(user.Id);
                code["endDateTime"] = DateTime.Today.AddDays(2).AddMinutes(-1);
                code["name"] = string.Format((string)code["name"], discount);
                code["shortDescription"] = string.Format((string)code["shortDescription"], discount);
                PromoCodes.Add(code);
            }

            Console.WriteLine($"[wheel] user {user.Id} won {discount}%: promo code {code["code"]}");
            return code;
        }
    }
}
