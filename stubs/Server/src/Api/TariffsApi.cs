// Stand-in for the marketplace backend's /Tariffs controller (the app's ITariffsApi): what the free
// tariff gives, from the seed's catalog.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server.Api
{
    public static class TariffsApi
    {
        public static void Map(IEndpointRouteBuilder app)
        {
            var user = app.MapGroup("/Tariffs").RequireAuthorization();

            user.MapGet("/FreeTariffDescription", (Store store) => Results.Json(store.Tariffs["freeDescription"]));
        }
    }
}
