// Stand-in for the marketplace backend's /Services controller (the app's IServicesApi): the
// pre-publication service ("до публикации") from the seed's prePublish section: its prices by
// region and duration, the regions it may work in, and the user's change of its region; the
// adverts before publication it opens are the section's own, in the region the user chose.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server
{
    public partial class User
    {
        /// <summary>The region the user's pre-publication service works in (the user's region at first).</summary>
        public int? PrePublishRegionId { get; set; }
    }

    public partial class Store
    {
        /// <summary>The seed's prePublish section: days, delay, prices by region, the whole country's price.</summary>
        public JsonObject PrePublish { get; private set; }

        /// <summary>The adverts before publication, each delayed from the server's start for its minutes.</summary>
        public JsonArray PrePublishAdverts { get; private set; }

        private void LoadPrePublish(JsonObject seed)
        {
            PrePublish = seed["prePublish"].AsObject();
            PrePublishAdverts = PrePublish["adverts"].AsArray();
            foreach (var advert in PrePublishAdverts)
            {
                advert["isDelayed"] = true;
                advert["publishDate"] = DateTimeOffset.UtcNow.ToString("O");
                advert["realUtcTime"] = DateTimeOffset.UtcNow.ToString("O");
                advert["delayUntil"] = DateTimeOffset.UtcNow.AddMinutes((int)advert["delayMinutes"]).ToString("O");
            }
        }

        /// <summary>
        /// The service is on for a user who may have it (the seed's delayAvailable) on a paid tariff
        /// of 30 days or more, as the app's service tariff page lists them.
        /// </summary>
        public bool HasPrePublish(User user) =>
            ((bool?)user.Seed?["delayAvailable"] ?? false) && ((int?)FindTariff(user.TariffId)?["tariffDurationDays"] ?? 0) >= 30;

        public int? PrePublishRegion(User user) => user.PrePublishRegionId ?? user.RegionId;

        /// <summary>The adverts before publication in the region of the user's service (none without it).</summary>
        public JsonNode[] PrePublishOf(User user) =>
            HasPrePublish(user) ? PrePublishAdverts.Where(a => (int)a["regionId"] == PrePublishRegion(user)).ToArray() : Array.Empty<JsonNode>();

        /// <summary>
        /// What a free user who may buy the service sees of it in the search: the adverts before
        /// publication in the user's region, locked, each with the section's text on what opens it
        /// (the card's placeholder).
        /// </summary>
        public JsonNode[] LockedPrePublishOf(User user) =>
            (bool?)user.Seed?["delayAvailable"] == true && user.TariffId == null
                ? PrePublishAdverts.Where(a => (int)a["regionId"] == user.RegionId).Select(a =>
                {
                    var locked = a.DeepClone();
                    locked["placeholder"] = (string)PrePublish["placeholder"];
                    return locked;
                }).ToArray()
                : Array.Empty<JsonNode>();

        public JsonNode FindAnyAdvert(int id) => Adverts.Concat(PrePublishAdverts).FirstOrDefault(a => (int)a["id"] == id);

        /// <summary>
        /// What the service costs for the regions a purchase names (the app's BuyPrePublishData): the
        /// whole country's price with region -1 among them, else the regions' prices summed.
        /// </summary>
        public decimal? PrePublishCost(JsonObject data)
        {
            var ids = data?["regionsIds"]?.AsArray().Select(id => (int)id).ToArray() ?? Array.Empty<int>();
            return ids.Contains(-1) ? (int)PrePublish["allRussiaPrice"]
                : ids.Length > 0 && ids.All(id => PrePublishPrice(id) != null) ? ids.Sum(id => PrePublishPrice(id).Value) : null;
        }

        public int? PrePublishPrice(int regionId) =>
            (int?)PrePublish["prices"].AsArray().FirstOrDefault(p => (int)p["regionId"] == regionId)?["price"];
    }
}

namespace Server.Api
{
    public static class ServicesApi
    {
        private const int AllRussia = -1;

        public static void Map(IEndpointRouteBuilder app)
        {
            var user = app.MapGroup("/Services/DorviraPrePublish").RequireAuthorization();

            user.MapPost("/List", List);
            user.MapPut("/ChangeRegion", ChangeRegion);
            user.MapGet("/Regions", (int? duration, Store store) => Results.Json(store.Regions
                .Where(r => store.PrePublishPrice((int)r["id"]) != null)
                .Select(r => new { regionId = (int)r["id"], price = store.PrePublishPrice((int)r["id"]) })));
        }

        /// <summary>
        /// The service's offers (the app's DorviraPrePublishModel): one for the regions asked (their
        /// prices summed) and one for the whole country (region -1), for the seed's days.
        /// </summary>
        private static IResult List(int? tariffId, bool? all, Store store, [Microsoft.AspNetCore.Mvc.FromBody] int[] body = null)
        {
            var ids = (body ?? Array.Empty<int>()).Where(id => store.PrePublishPrice(id) != null).ToArray();
            var days = (int)store.PrePublish["days"];
            object Offer(int[] regions, int? price) => new
            {
                price,
                regionsIds = regions,
                delayMinutes = (int)store.PrePublish["delayMinutes"],
                durationValue = 2,
                duration = days + " дней",
                days,
                durationText = days + " дней"
            };
            var offers = new[] { Offer(new[] { AllRussia }, (int)store.PrePublish["allRussiaPrice"]) }.ToList();
            if (ids.Length > 0)
            {
                offers.Insert(0, Offer(ids, ids.Sum(id => store.PrePublishPrice(id))));
            }

            return Results.Json(offers);
        }

        /// <summary>
        /// Moves the user's service to another region it works in; refused without the service.
        /// </summary>
        private static IResult ChangeRegion(int? newRegionId, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            if (!store.HasPrePublish(current))
            {
                return Replies.Refused("Услуга «Авито до публикации» не подключена");
            }

            if (newRegionId == null || store.PrePublishPrice(newRegionId.Value) == null)
            {
                return Replies.Refused("Услуга не работает в этом регионе");
            }

            current.PrePublishRegionId = newRegionId;
            store.Console.WriteLine($"[prepublish] user {current.Id} moved the service to region {newRegionId}");
            return Replies.Ok();
        }
    }
}
