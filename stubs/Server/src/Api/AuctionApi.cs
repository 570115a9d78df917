// Stand-in for the marketplace backend's /Auction controller (the app's IAuctionApi): the auction's
// packages from the seed, and the auction's web page (the app's AuctionBaseHost) listing them; its
// filter page (of the new lots' notifications) lists the makes and regions lots are narrowed by.
using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server.Api
{
    public static class AuctionApi
    {
        public static void Map(IEndpointRouteBuilder app)
        {
            app.MapGroup("/Auction").RequireAuthorization().MapGet("/GetPackages", GetPackages);
            app.MapGet("/services/auction", Page);
            app.MapGet("/services/auction/filters", (Store store) => WebPages.Html("Фильтр новых лотов", new[]
            {
                "Марки: " + string.Join(", ", store.Marks.Select(mark => (string)mark["name"])),
                "Регионы: " + string.Join(", ", store.Regions.Select(region => (string)region["name"]))
            }));
        }

        /// <summary>
        /// The packages (the app's PackagesResponse); nothing is ever paid here, so the first
        /// payment is still ahead.
        /// </summary>
        private static IResult GetPackages(Store store)
        {
            var auction = store.Seed["auction"];
            var packages = auction["packages"].AsArray();
            return Results.Json(new
            {
                packages,
                defaultPackage = packages[(int)auction["defaultPackage"]],
                isFirstPayment = true,
                deferPaymentAvailable = (bool)auction["deferPaymentAvailable"]
            });
        }

        /// <summary>
        /// The auction's page: a line for each package, its length and price.
        /// </summary>
        private static IResult Page(Store store) => WebPages.Html("Авито Аукцион",
            store.Seed["auction"]["packages"].AsArray().Select(p =>
                $"{TimeSpan.Parse((string)p["duration"]).Days} дней — {(int?)p["discountPrice"] ?? (int)p["price"]} ₽"));
    }
}
