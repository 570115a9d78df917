// Stand-in for the marketplace backend's /Filter controller (the app's IFilterApi): the user's
// filters. Every user has a current filter (the search the app shows), empty until the user saves
// one (POST /Search/SaveFilter); the other filters the user saved come with it. A filter's details
// count the seed adverts it matches; the enabled filters are the ones the search shows. The user's
// saved filters come with their counts, their notification channels are set, they are deleted,
// and a filter gets a name made from its brands, models and price.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server.Api
{
    public static class FilterApi
    {
        public static void Map(IEndpointRouteBuilder app)
        {
            var user = app.MapGroup("/Filter").RequireAuthorization();

            user.MapGet("/GetMyFilters", GetMyFilters);
            user.MapPost("/GetFilterDetails", (JsonObject filter, Store store, HttpContext context) =>
                Results.Json(new { actualCount = Find(filter, store, store.CurrentUser(context)).Length }));
            user.MapPost("/SetEnabledFilters", SetEnabledFilters);
            user.MapPost("/SetFilterNotifications", SetFilterNotifications);
            user.MapPost("/DeleteFilters", (int[] ids, Store store, HttpContext context) => DeleteFilters(ids, store, context));
            user.MapPost("/GenerateFilterName", GenerateFilterName);
        }

        /// <summary>
        /// The seed adverts that the filter (the app's FilterModelDto as posted) matches, in seed
        /// order: see Matches; less those the user hid, as the search leaves them out.
        /// </summary>
        public static JsonNode[] Find(JsonObject filter, Store store, User user = null) =>
            store.Adverts.Where(item => Matches(filter, item, store) && user?.HiddenAdverts.Contains((int)item["id"]) != true).ToArray();

        /// <summary>
        /// True when the advert has a brand the filter picks (or, with isBrandsExclude, one it
        /// doesn't), where a picked brand's listed models and a picked model's listed generations
        /// narrow it further; when its region or city (by the advert's settlement) is among those the
        /// filter lists, if it lists any; when its body, colour, engine, transmission, drive, seller
        /// type, source, country of make and one of its tags are among the filter's (an empty list
        /// allows all); and
        /// when its price, year, mileage, volume and owners lie within the filter's bounds.
        /// </summary>
        public static bool Matches(JsonObject filter, JsonNode advert, Store store)
        {
            var marks = Ids(filter["markIdList"]);
            if (marks.Count > 0 && Picked(filter, advert, marks, store) == ((bool?)filter["isBrandsExclude"] ?? false))
            {
                return false;
            }

            var mark = store.Marks.FirstOrDefault(item => (int)item["id"] == (int)advert["markId"]);
            return InPlaces(Ids(filter["dorviraRegionIdList"]), Ids(filter["dorviraLocationIdList"]), advert, store)
                && In(filter["bodyTypeList"], advert["bodyType"])
                && In(filter["colorList"], advert["color"])
                && In(filter["engineList"], advert["engine"])
                && In(filter["transmissionList"], advert["transmission"])
                && In(filter["driveList"], advert["drive"])
                && In(filter["sellerTypeList"], advert["sellerType"])
                && In(filter["sourceIdList"], advert["externSource"])
                && (Ids(filter["tagsList"]).Count == 0 || Ids(advert["tags"]).Intersect(Ids(filter["tagsList"])).Any())
                && In(filter["markTypeList"], mark?["markType"])
                && Within((double?)advert["price"], (double?)filter["priceMin"], (double?)filter["priceMax"])
                && Within((double?)advert["year"], (double?)filter["yearMin"], (double?)filter["yearMax"])
                && Within((double?)advert["mileage"], (double?)filter["mileageMin"], (double?)filter["mileageMax"])
                && Within((double?)advert["volume"], (double?)filter["volumeMin"], (double?)filter["volumeMax"])
                && Within((double?)advert["ownersCount"], (double?)filter["ownersCountMin"], (double?)filter["ownersCountMax"]);
        }

        /// <summary>
        /// The advert's brand is listed, and so is its model if the list names any model of that
        /// brand, and its generation if the list names any generation of that model.
        /// </summary>
        private static bool Picked(JsonObject filter, JsonNode advert, List<int> marks, Store store)
        {
            var models = Ids(filter["modelIdList"]);
            var generations = Ids(filter["generationIdList"]);
            var markModels = store.Models.Where(item => (int)item["markId"] == (int)advert["markId"]).Select(item => (int)item["id"]);
            var modelGenerations = store.Generations.Where(item => (int)item["modelId"] == (int)advert["modelId"]).Select(item => (int)item["id"]);
            return marks.Contains((int)advert["markId"])
                && (!markModels.Intersect(models).Any() || models.Contains((int)advert["modelId"]))
                && (!modelGenerations.Intersect(generations).Any() || generations.Contains((int)advert["generationId"]));
        }

        /// <summary>
        /// True when the advert's region, or its city (by the advert's settlement), is among those
        /// listed, or none are listed.
        /// </summary>
        public static bool InPlaces(ICollection<int> regions, ICollection<int> places, JsonNode advert, Store store)
        {
            var city = store.Cities.FirstOrDefault(item => (string)item["name"] == (string)advert["settlement"]);
            return regions.Count + places.Count == 0 || regions.Contains((int)advert["regionId"]) || city != null && places.Contains((int)city["dorviraId"]);
        }

        public static List<int> Ids(JsonNode node) =>
            node == null ? new List<int>()
            : node is JsonArray list ? list.Select(id => (int)id).ToList()
            : new List<int> { (int)node };

        private static bool In(JsonNode list, JsonNode value)
        {
            var ids = Ids(list);
            return ids.Count == 0 || (value != null && ids.Contains((int)value));
        }

        internal static bool Within(double? value, double? min, double? max) =>
            (min == null || value >= min) && (max == null || value <= max);

        /// <summary>
        /// Only the named filters of the user are enabled afterwards.
        /// </summary>
        private static IResult SetEnabledFilters(int[] ids, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            foreach (var filter in store.FiltersOf(current))
            {
                filter["isEnabled"] = ids.Contains((int)filter["id"]);
            }

            return Replies.Ok();
        }

        /// <summary>
        /// A copy of the saved filter with how many seed adverts it matches (actualCount), less the user's hidden ones.
        /// </summary>
        private static JsonObject Counted(JsonObject filter, Store store, User user)
        {
            var copy = filter.DeepClone().AsObject();
            copy["actualCount"] = Find(filter, store, user).Length;
            return copy;
        }

        /// <summary>
        /// Turns the channels the request names (the app's ConfigureFiltersNotificationsDto: push,
        /// email, telegram; a missing one stays as it was) on or off for the named filters of the user.
        /// </summary>
        private static IResult SetFilterNotifications(JsonObject body, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            var ids = Ids(body["filterIds"]);
            foreach (var filter in store.FiltersOf(current).Where(f => ids.Contains((int)f["id"])))
            {
                foreach (var (channel, field) in new[] { ("push", "forPush"), ("email", "forEmail"), ("telegram", "forTelegram") })
                {
                    if (body[channel] != null)
                    {
                        filter[field] = (bool)body[channel];
                    }
                }
            }

            return Replies.Ok();
        }

        /// <summary>
        /// Deletes the named saved filters of the user (never the current one).
        /// </summary>
        public static IResult DeleteFilters(int[] ids, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            store.DeleteFilters(current, ids);
            return Replies.Ok(string.Empty);
        }

        /// <summary>
        /// A name for the filter: the brands it picks, each with the models of it the filter names
        /// (e.g. "Kia Rio"), or "Все марки"; with its price bounds when it has them.
        /// </summary>
        private static IResult GenerateFilterName(JsonObject filter, Store store)
        {
            var models = Ids(filter["modelIdList"]);
            var brands = Ids(filter["markIdList"]).Select(mark =>
                string.Join(" ", store.Marks.Where(m => (int)m["id"] == mark).Select(m => (string)m["name"])
                    .Concat(store.Models.Where(m => (int)m["markId"] == mark && models.Contains((int)m["id"])).Select(m => (string)m["name"]))));
            var name = string.Join(", ", brands);
            var price = string.Join(" ", new[] { ("от", filter["priceMin"]), ("до", filter["priceMax"]) }
                .Where(bound => bound.Item2 != null).Select(bound => $"{bound.Item1} {(int)bound.Item2}"));
            return Replies.Ok(string.Join(", ", new[] { name.Length > 0 ? name : "Все марки", price }.Where(part => part.Length > 0)));
        }

        private static IResult GetMyFilters(Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            var saved = store.FiltersOf(current).Select(filter => Counted(filter, store, current)).ToArray();
            if (saved.Any(filter => (bool?)filter["isCurrent"] ?? false))
            {
                return Results.Json(saved);
            }

            return Results.Json(new object[]
            {
                new
                {
                    id = current.Id,
                    filterName = string.Empty,
                    userId = current.Id,
                    isCurrent = true,
                    isEnabled = true,
                    isBrandsExclude = false
                }
            }.Concat(saved));
        }
    }
}

namespace Server
{
    public partial class Store
    {
        /// <summary>
        /// Drops the user's saved filters that the ids name; the current filter stays.
        /// </summary>
        public void DeleteFilters(User user, int[] ids)
        {
            lock (_gate)
            {
                user.Filters.RemoveAll(f => ids.Contains((int)f["id"]) && !((bool?)f["isCurrent"] ?? false));
            }
        }
    }
}
