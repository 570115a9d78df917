// Stand-in for what only a test may do on the marketplace backend (mapped only when the server is
// started with --test): pay for a user's tariff, make the call an outgoing-call check waits for,
// publish an advert now (and take it off again), and give a user a widget.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server
{
    public partial class Store
    {
        /// <summary>Gives the user the widget under a new id, and answers the id.</summary>
        public int AddWidget(User user, JsonObject widget)
        {
            lock (_gate)
            {
                widget["id"] = user.Widgets.Select(item => (int)item["id"]).DefaultIfEmpty(0).Max() + 1;
                user.Widgets.Add(widget);
                return (int)widget["id"];
            }
        }
    }
}

namespace Server.Api
{
    public static class TestApi
    {
        public static void Map(IEndpointRouteBuilder app)
        {
            var g = app.MapGroup("/test");

            g.MapPost("/paid", (string phone, int tariffId, Store store) =>
            {
                var user = store.FindUser(phone);
                if (user == null)
                {
                    return Results.NotFound();
                }

                user.TariffId = tariffId;
                user.TariffPaidAt = System.DateTimeOffset.UtcNow;
                return Results.Ok();
            });
            g.MapPost("/call", (string phone, Store store) =>
                store.ReceiveCall(phone) ? Results.Ok() : Results.NotFound());
            g.MapPost("/advert", (JsonObject advert, Store store) =>
            {
                lock (store.Adverts)
                {
                    advert["id"] = store.Adverts.Max(item => (int)item["id"]) + 1;
                    advert["publishDate"] = DateTimeOffset.UtcNow.ToString("O");
                    advert["realUtcTime"] = DateTimeOffset.UtcNow.ToString("O");
                    store.Adverts.Add(advert);
                }

                return Results.Json(new { id = (int)advert["id"] });
            });
            g.MapDelete("/advert", (int id, Store store) =>
            {
                lock (store.Adverts)
                {
                    return store.Adverts.Remove(store.Adverts.FirstOrDefault(item => (int)item["id"] == id)) ? Results.Ok() : Results.NotFound();
                }
            });
            g.MapPost("/widget", (string phone, JsonObject widget, Store store) =>
            {
                var user = store.FindUser(phone);
                if (user == null)
                {
                    return Results.NotFound();
                }

                return Results.Json(new { id = store.AddWidget(user, widget) });
            });
        }
    }
}
