// Stand-in for the marketplace backend's /Auction controller (the app's IAuctionApi): the auction's
// packages from the seed (the tariff pages read the default package's discount).
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server.Api
{
    public static class AuctionApi
    {
        public static void Map(IEndpointRouteBuilder app)
        {
            var user = app.MapGroup("/Auction").RequireAuthorization();

            user.MapGet("/GetPackages", (Store store) =>
            {
                var packages = store.Purchases["auctionPackages"]?.AsArray() ?? new JsonArray();
                return Results.Json(new { packages, defaultPackage = packages.FirstOrDefault(), isFirstPayment = true, deferPaymentAvailable = false });
            });
        }
    }
}
