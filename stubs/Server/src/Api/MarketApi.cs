// Stand-in for the marketplace backend's /Market controller (the app's IMarketApi): the market of a
// car, computed from the seed adverts that match the filter sent (count, average, lowest and
// highest price and mileage, and the same by region), a share link to it, and each user's market
// history, whose last filter is the user's current one (an empty one before the first request). A
// tariff without the market (the free one) gets the demo market, the market of the car the seed's
// settings name (demoMarket), and keeps no history. The advert that a link names (the advert check
// by link).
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
        /// <summary>The user's market requests, newest first.</summary>
        public List<Api.MarketApi.Search> MarketHistory { get; } = new List<Api.MarketApi.Search>();
    }

    public partial class Store
    {
        private int _lastMarketSearchId;

        /// <summary>
        /// Keeps a market request as the user's newest; one that repeats the newest (the app asks
        /// again as its list refreshes) takes that one's place.
        /// </summary>
        public void AddMarketSearch(User user, Api.MarketApi.Search search)
        {
            lock (_gate)
            {
                if (user.MarketHistory.Count > 0 && user.MarketHistory[0].Link == search.Link)
                {
                    user.MarketHistory.RemoveAt(0);
                }

                search.MarketSearchId = ++_lastMarketSearchId;
                user.MarketHistory.Insert(0, search);
            }
        }

        public Api.MarketApi.Search[] MarketHistoryOf(User user)
        {
            lock (_gate)
            {
                return user?.MarketHistory.ToArray() ?? Array.Empty<Api.MarketApi.Search>();
            }
        }
    }
}

namespace Server.Api
{
    public static class MarketApi
    {
        /// <summary>The market filter as the app's GetMarketRequestParameters sends it in the query.</summary>
        public class Filter
        {
            public int? MarkId { get; set; }
            public int? ModelId { get; set; }
            public int[] GenerationIds { get; set; }
            public int[] Years { get; set; }
            public int[] BodyTypes { get; set; }
            public int[] TransmissionIds { get; set; }
            public int[] Engines { get; set; }
            public int[] DriveIds { get; set; }
            public int[] DorviraRegionIds { get; set; }
            public int[] DorviraLocationIds { get; set; }
            public int? ModificationId { get; set; }
            public double[] Volumes { get; set; }
            public int[] Powers { get; set; }
            public int[] SourceIds { get; set; }
            public int[] SellerTypeList { get; set; }
            public int? OwnersCountMin { get; set; }
            public int? OwnersCountMax { get; set; }
            public int? Wheel { get; set; }
            public int? MinSaleDays { get; set; }
            public int? MaxSaleDays { get; set; }
            public int[] ExcludeAdvertIds { get; set; }
            public int? MinPrice { get; set; }
            public int? MaxPrice { get; set; }
            public int? MinMileage { get; set; }
            public int? MaxMileage { get; set; }
            public string AdvertType { get; set; }
            public string CarState { get; set; }
        }

        /// <summary>A market request the user made (the app's MarketHistoryModel) and its filter.</summary>
        public class Search
        {
            public int MarketSearchId { get; set; }
            public DateTime CreateDate { get; set; }
            public string Title { get; set; }
            public int TotalCars { get; set; }
            public int? AvgPrice { get; set; }
            public int? AvgMileage { get; set; }
            public string Link { get; set; }
            public string Deeplink { get; set; }
            [System.Text.Json.Serialization.JsonIgnore]
            public Filter Filter { get; set; }
        }

        public static void Map(IEndpointRouteBuilder app)
        {
            var user = app.MapGroup("/Market").RequireAuthorization();

            user.MapGet("/GetMarket", GetMarket);
            user.MapGet("/DemoMarket", (Store store, HttpContext context) => Replies.Ok(DemoMarket(store, context.Request)));
            user.MapGet("/ShareMarket", (HttpContext context) => Results.Json(Links(context.Request.QueryString.Value, context.Request).link));
            user.MapGet("/GetCurrentFilter", (Store store, HttpContext context) =>
                Results.Json(store.MarketHistoryOf(store.CurrentUser(context)).FirstOrDefault()?.Filter ?? new Filter()));
            user.MapGet("/MarketHistory", (int take, int skip, Store store, HttpContext context) =>
                Replies.Ok(store.MarketHistoryOf(store.CurrentUser(context)).Skip(skip).Take(take)));
            // An advert check by its link: a link with a seed advert's id in it finds that advert
            // (kept in the user's checks), any other link none.
            user.MapGet("/CheckUrl", (string url, Store store, HttpContext context) =>
            {
                var advert = store.AdvertOfLink(url);
                if (advert != null)
                {
                    store.AddAdvertCheck(store.CurrentUser(context), 6, url.Trim(), $"{(string)advert["name"]}, {(int)advert["year"]}");
                }

                return Replies.Ok(advert == null ? Array.Empty<JsonNode>() : new[] { advert });
            });
            user.MapGet("/GetStatisticsByRegions", ([AsParameters] Filter filter, Store store) => Results.Json(Statistics(store, filter)));
            user.MapGet("/GetAdvertStatisticsByRegions", (int advertId, Store store) =>
            {
                var advert = store.Adverts.FirstOrDefault(item => (int)item["id"] == advertId);
                return advert == null
                    ? Replies.Refused("Объявление не найдено")
                    : Results.Json(Statistics(store, new Filter { MarkId = (int)advert["markId"], ModelId = (int)advert["modelId"] }));
            });
        }

        /// <summary>
        /// The market of the filter for a tariff with the market, kept in the user's history; the
        /// demo market for a tariff without it.
        /// </summary>
        private static IResult GetMarket([AsParameters] Filter filter, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (!HasMarket(store, current))
            {
                return Replies.Ok(DemoMarket(store, context.Request));
            }

            var found = store.Adverts.Where(item => Matches(filter, item, store)).ToList();
            var (link, deeplink) = Links(context.Request.QueryString.Value, context.Request);
            var mark = store.Marks.FirstOrDefault(item => (int)item["id"] == filter.MarkId);
            var model = store.Models.FirstOrDefault(item => (int)item["id"] == filter.ModelId);
            store.AddMarketSearch(current, new Search
            {
                CreateDate = DateTime.Now,
                Title = $"{(string)mark?["name"]} {(string)model?["name"]}".Trim(),
                TotalCars = found.Count,
                AvgPrice = Average(found, "price"),
                AvgMileage = Average(found, "mileage"),
                Link = link,
                Deeplink = deeplink,
                Filter = filter
            });
            return Replies.Ok(Figures(found, link, deeplink, false));
        }

        private static bool HasMarket(Store store, User user) =>
            store.Tariffs["groups"].AsArray().SelectMany(group => group["tariffs"].AsArray())
                .Any(tariff => (int)tariff["id"] == user?.TariffId && ((bool?)tariff["marketAccess"] ?? false));

        private static object DemoMarket(Store store, HttpRequest request)
        {
            var demo = store.Settings["demoMarket"];
            var filter = new Filter { MarkId = (int?)demo?["markId"], ModelId = (int?)demo?["modelId"] };
            var (link, deeplink) = Links($"?MarkId={filter.MarkId}&ModelId={filter.ModelId}", request);
            return Figures(store.Adverts.Where(item => Matches(filter, item, store)).ToList(), link, deeplink, true);
        }

        /// <summary>The app's MarketCommonModel for the adverts found; nothing here knows of sales.</summary>
        private static object Figures(List<JsonNode> found, string link, string deeplink, bool onlyDemo) => new
        {
            totalCars = found.Count,
            adverts = found,
            minPrice = found.Select(item => (int)item["price"]).DefaultIfEmpty().Min(),
            maxPrice = found.Select(item => (int)item["price"]).DefaultIfEmpty().Max(),
            minMileage = found.Select(item => (int)item["mileage"]).DefaultIfEmpty().Min(),
            maxMileage = found.Select(item => (int)item["mileage"]).DefaultIfEmpty().Max(),
            avgPrice = Average(found, "price"),
            avgMileage = Average(found, "mileage"),
            publishedCount = found.Count,
            link,
            deeplink,
            noMarket = found.Count == 0,
            onlyDemoMarket = onlyDemo
        };

        private static int? Average(List<JsonNode> found, string field) =>
            found.Count == 0 ? null : (int)Math.Round(found.Average(item => (int)item[field]));

        /// <summary>
        /// The regions' figures (the app's AdvertStatisticItem) for the filter in every region: all
        /// regions together (id -1), each region with adverts, and the cheapest and dearest regions.
        /// </summary>
        private static object Statistics(Store store, Filter filter)
        {
            var selected = filter.DorviraRegionIds ?? Array.Empty<int>();
            filter.DorviraRegionIds = null;
            filter.DorviraLocationIds = null;
            var found = store.Adverts.Where(item => Matches(filter, item, store)).ToList();
            var regions = found.GroupBy(item => (int)item["regionId"])
                .Select(group => Region(group.Key, (string)store.FindRegion(group.Key)?["name"], group.ToList(), selected))
                .OrderBy(region => region.AvgPrice).ToList();
            return new
            {
                items = regions.Prepend(Region(-1, "Все регионы", found, selected)),
                minPricesItems = regions.Take(3),
                maxPricesItems = regions.AsEnumerable().Reverse().Take(3)
            };
        }

        private record RegionFigures(int Id, int DorviraRegionId, string Name, int? AvgPrice, int ActualCarsCount, bool IsSelected, bool NoMarket);

        private static RegionFigures Region(int id, string name, List<JsonNode> found, int[] selected) =>
            new RegionFigures(id, id, name, Average(found, "price"), found.Count, selected.Contains(id), found.Count == 0);

        /// <summary>The web link and the app's deep link to the market of a filter's query.</summary>
        private static (string link, string deeplink) Links(string query, HttpRequest request) =>
            ($"{request.Scheme}://{request.Host}/evaluate/market{query}", $"galralio://evaluate/market{query}");

        /// <summary>
        /// True when the advert has the filter's brand, model, modification, generations, years,
        /// bodies, transmissions, engines, drives, volumes, powers, sources and seller types (an
        /// empty list allows all), its region or city (by its settlement) is among those listed, if
        /// any, its steering wheel is the filter's (an advert without one is left-hand drive, 2),
        /// its price, mileage, owners and days on sale lie within the bounds, it isn't excluded, and
        /// the filter counts current adverts (all seed adverts are on sale).
        /// </summary>
        private static bool Matches(Filter filter, JsonNode advert, Store store) =>
            (filter.MarkId == null || filter.MarkId == (int)advert["markId"])
            && (filter.ModelId == null || filter.ModelId == (int)advert["modelId"])
            && (filter.ModificationId == null || filter.ModificationId == (int?)advert["modificationId"])
            && In(filter.GenerationIds, advert["generationId"])
            && In(filter.Years, advert["year"])
            && In(filter.BodyTypes, advert["bodyType"])
            && In(filter.TransmissionIds, advert["transmission"])
            && In(filter.Engines, advert["engine"])
            && In(filter.DriveIds, advert["drive"])
            && FilterApi.InPlaces(filter.DorviraRegionIds ?? Array.Empty<int>(), filter.DorviraLocationIds ?? Array.Empty<int>(), advert, store)
            && (filter.Volumes == null || filter.Volumes.Length == 0 || filter.Volumes.Contains((double)advert["volume"]))
            && In(filter.Powers, advert["power"])
            && In(filter.SourceIds, advert["externSource"])
            && In(filter.SellerTypeList, advert["sellerType"])
            && (filter.Wheel == null || filter.Wheel == ((int?)advert["wheel"] ?? 2))
            && (filter.OwnersCountMin == null || (int)advert["ownersCount"] >= filter.OwnersCountMin)
            && (filter.OwnersCountMax == null || (int)advert["ownersCount"] <= filter.OwnersCountMax)
            && (filter.MinSaleDays == null || SaleDays(advert) >= filter.MinSaleDays)
            && (filter.MaxSaleDays == null || SaleDays(advert) <= filter.MaxSaleDays)
            && !(filter.ExcludeAdvertIds ?? Array.Empty<int>()).Contains((int)advert["id"])
            && (filter.MinPrice == null || (int)advert["price"] >= filter.MinPrice)
            && (filter.MaxPrice == null || (int)advert["price"] <= filter.MaxPrice)
            && (filter.MinMileage == null || (int)advert["mileage"] >= filter.MinMileage)
            && (filter.MaxMileage == null || (int)advert["mileage"] <= filter.MaxMileage)
            && (filter.AdvertType == null || filter.AdvertType.StartsWith("actual"));

        /// <summary>The whole days the advert has been on sale.</summary>
        private static int SaleDays(JsonNode advert) => (DateTimeOffset.UtcNow - DateTimeOffset.Parse((string)advert["publishDate"])).Days;

        private static bool In(int[] ids, JsonNode value) => ids == null || ids.Length == 0 || value != null && ids.Contains((int)value);
    }
}
