// Stand-in for what only a test may do on the marketplace backend (mapped only when the server is
// started with --test): pay for a user's tariff, and make the call an outgoing-call check waits for.
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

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
        }
    }
}
