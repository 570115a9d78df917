// Stand-in for the marketplace backend's /Tariffs controller (the app's ITariffsApi): what the free
// tariff gives, from the seed's catalog; the return-call form and the calls users ask for.
using System;
using System.Collections.Generic;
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
