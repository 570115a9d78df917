// Stand-in for the marketplace backend's /Search controller (the app's ISearchApi): the seed
// adverts a page at a time, in the order and period the request asks, those newer than the ones
// the app holds, the user's hidden cars (nothing here hides any yet), and the filters the user saves.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server.Api
{
    public static class SearchApi
    {
        // The app's SearchSortType numbers.
        private const int PriceAsc = 1;
        private const int PriceDesc = 2;
        private const int TimeOld = 9;

        public static void Map(IEndpointRouteBuilder app)
        {
            var user = app.MapGroup("/Search").RequireAuthorization();

            user.MapGet("/GetCarsV2", GetCars);
            user.MapGet("/NewCarsV2", (int minId, Store store, HttpContext context) => Results.Json(new
            {
                advertCars = store.Adverts.Where(item => (int)item["id"] > minId)
                    .OrderByDescending(item => Published(item))
                    .Select(item => FavoriteApi.Marked(item, store.CurrentUser(context), store)),
                autotekaFeedUpdates = Array.Empty<object>()
            }));
            user.MapGet("/GetBlockedCars", () => Results.Json(Array.Empty<object>()));
            user.MapPost("/SaveFilter", SaveFilter);
        }

        /// <summary>
        /// Keeps the filter (the app's FilterModelDto) and answers its name and how many seed adverts
        /// it matches (the app's FilterCommonInfoModel).
        /// </summary>
        private static IResult SaveFilter(JsonObject filter, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            store.SaveFilter(current, filter);
            return Replies.Ok(new
            {
                filterName = (string)filter["filterName"],
                actualCount = store.Adverts.Count(item => FilterApi.Matches(filter, item))
            });
        }

        private static DateTimeOffset Published(JsonNode advert) => DateTimeOffset.Parse((string)advert["publishDate"]);

        /// <summary>
        /// With no sort the newest come first; with no period every advert counts.
        /// </summary>
        private static IResult GetCars(int take, int? skip, int? sort, int? period, Store store, HttpContext context)
        {
            var since = PeriodStart(period);
            IEnumerable<JsonNode> adverts = store.Adverts
                .Where(item => since == null || Published(item) >= since);
            adverts = sort switch
            {
                PriceAsc => adverts.OrderBy(item => (int)item["price"]),
                PriceDesc => adverts.OrderByDescending(item => (int)item["price"]),
                TimeOld => adverts.OrderBy(item => Published(item)),
                _ => adverts.OrderByDescending(item => Published(item))
            };
            var found = adverts.ToList();

            return Results.Json(new
            {
                advertCars = found.Skip(skip ?? 0).Take(take).Select(item => FavoriteApi.Marked(item, store.CurrentUser(context), store)),
                actualCount = found.Count
            });
        }

        /// <summary>
        /// The start of the app's SearchPeriodType (HalfYear, Today, ThreeDays, Week, Month,
        /// ThreeMonths) counted back from now.
        /// </summary>
        private static DateTimeOffset? PeriodStart(int? period)
        {
            var now = DateTimeOffset.UtcNow;
            return period switch
            {
                0 => now.AddMonths(-6),
                1 => now.Date,
                2 => now.AddDays(-3),
                3 => now.AddDays(-7),
                4 => now.AddMonths(-1),
                5 => now.AddMonths(-3),
                _ => null
            };
        }
    }
}
