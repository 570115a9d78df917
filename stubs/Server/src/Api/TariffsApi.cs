// Stand-in for the marketplace backend's /Tariffs controller (the app's ITariffsApi): what the free
// tariff gives, from the seed's catalog; the offer to move up a tariff group; the return-call form
// and the calls users ask for.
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
        /// <summary>The return calls the user asked for (phone, source of the app's page, when).</summary>
        public List<JsonObject> CallbackCalls { get; } = new List<JsonObject>();
    }
}

namespace Server.Api
{
    public static class TariffsApi
    {
        public static void Map(IEndpointRouteBuilder app)
        {
            var user = app.MapGroup("/Tariffs").RequireAuthorization();

            user.MapGet("/FreeTariffDescription", (Store store) => Results.Json(store.Tariffs["freeDescription"]));
            user.MapGet("/GetCallbackCallFormStatus", GetCallbackCallFormStatus);
            user.MapPost("/SendCallbackCallApplication", SendCallbackCallApplication);
            user.MapPost("/GetUpsaleInfo", GetUpsaleInfo);
        }

        /// <summary>
        /// The offer to move up to a tariff group (the app's UpSaleDataResponse, upsaleGroup as the
        /// app's TariffGroupEnum): that group's tariff of the current tariff's length (a month's on the
        /// free tariff), for its price less what is left of the current tariff's days. None for a
        /// group the user has already or is above.
        /// </summary>
        private static IResult GetUpsaleInfo(JsonObject body, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            // The catalog's groups are Старт, Комфорт, Бизнес: TariffGroupEnum's 1, 2 and 4.
            var groups = store.Tariffs["groups"].AsArray();
            var wanted = groups.ElementAtOrDefault(Array.IndexOf(new[] { 1, 2, 4 }, (int?)body["upsaleGroup"] ?? 0));
            var tariff = store.FindTariff(current.TariffId);
            var days = (int?)tariff?["tariffDurationDays"] ?? 30;
            var offer = wanted?["tariffs"].AsArray().FirstOrDefault(t => (int?)t["tariffDurationDays"] == days);
            var own = groups.IndexOf(groups.FirstOrDefault(g => g["tariffs"].AsArray().Contains(tariff)));
            if (offer == null || groups.IndexOf(wanted) <= own)
            {
                return Results.Json(new { canUpsale = false, tariffId = 0 });
            }

            var left = current.TariffEndDate(store) is { } end ? Math.Max(0, (end - DateTimeOffset.UtcNow).TotalDays) * (int)tariff["price"] / days : 0;
            return Results.Json(new { canUpsale = true, tariffId = (int)offer["id"], price = (int)offer["price"] - (int)left, tariffs = new[] { offer } });
        }

        /// <summary>
        /// The return-call form as the seed sets it (the app's CallbackCallResponse); whether the user
        /// already asked for a call. The trial counts as used: none is given here.
        /// </summary>
        private static IResult GetCallbackCallFormStatus(Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            var form = store.Purchases["callbackCall"];
            return current == null
                ? Results.Unauthorized()
                : Results.Json(new
                {
                    enabled = (bool?)form?["enabled"] ?? false,
                    title = (string)form?["title"],
                    message = (string)form?["message"],
                    trialActivated = true,
                    hasApplication = current.CallbackCalls.Count > 0
                });
        }

        private static IResult SendCallbackCallApplication(JsonObject body, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            if (!Store.IsValidPhone((string)body["phone"]))
            {
                return Replies.Refused("Неверный номер телефона");
            }

            lock (current.CallbackCalls)
            {
                current.CallbackCalls.Add(new JsonObject { ["phone"] = Store.NormalizePhone((string)body["phone"]), ["source"] = (int?)body["source"], ["date"] = DateTimeOffset.UtcNow.ToString("O") });
            }

            store.Console.WriteLine($"[callback] user {current.Id} asks for a call to {Store.NormalizePhone((string)body["phone"])} (source {(int?)body["source"]})");
            return Replies.Ok();
        }
    }
}
