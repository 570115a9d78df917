// Stand-in for the marketplace backend's /Common controller (the app's ICommonApi): regions, the
// region catalog, a brand's models and what a filter can choose, from seed.json; an advert's address;
// the app's resources.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server.Api
{
    public static class CommonApi
    {
        public static void Map(IEndpointRouteBuilder app)
        {
            var g = app.MapGroup("/Common");

            g.MapGet("/GetLocations", (Store store) => Results.Json(store.Regions));
            g.MapGet("/GetMarkModels", (int markId, Store store) =>
                Results.Json(store.Models.Where(item => (int)item["markId"] == markId)));
            g.MapGet("/GetRegionCatalog", GetRegionCatalog);
            g.MapPost("/GetFilterDictionary", GetFilterDictionary);
            g.MapGet("/GetYears", GetYears);
            // The advert's own page on the marketplace, for the app to open outside.
            g.MapGet("/GetAdvertUrl", (int id, Store store) => store.FindAdvert(id) == null
                ? Replies.Refused("Объявление не найдено")
                : Replies.Ok($"https://adverts.example/{id}"));
            // The app's resources (e.g. the garage's onboarding slides) under the keys asked for, those the seed has.
            g.MapPost("/GetResources", (string[] keys, Store store) =>
            {
                var found = new JsonObject();
                foreach (var key in keys ?? Array.Empty<string>())
                    if (store.Seed["resources"]?[key] is JsonNode resource)
                        found[key] = resource.DeepClone();
                return Results.Json(found);
            });
        }

        /// <summary>
        /// The years of the model's generations (of the one asked for, if any), within the bounds
        /// asked for, newest first.
        /// </summary>
        private static IResult GetYears(int modelId, int markId, int? generationId, int? yearMin, int? yearMax, Store store) =>
            Results.Json(store.Generations
                .Where(item => (int)item["modelId"] == modelId && (generationId == null || (int)item["id"] == generationId))
                .SelectMany(item => Enumerable.Range((int)item["yearFrom"], (int)item["yearTo"] - (int)item["yearFrom"] + 1))
                .Where(year => year >= (yearMin ?? year) && year <= (yearMax ?? year))
                .Distinct().OrderByDescending(year => year));

        /// <summary>
        /// What the filter can still choose among the seed adverts (the app's FilterDictionaryModel):
        /// the brands that have adverts (of the countries of make asked for), the models of the
        /// brands asked for (intValue: the brand) with their generations, the generations of the
        /// models asked for, the years of the adverts that the brands, models and generations asked
        /// for (or, with isBrandsExclude, not asked for) match, and the bodies, engines,
        /// transmissions and volumes of those of them also in the years asked for (listed or bounds).
        /// </summary>
        private static IResult GetFilterDictionary(JsonObject body, Store store)
        {
            var marks = FilterApi.Ids(body["markIdList"]).Concat(FilterApi.Ids(body["markId"])).ToList();
            var models = FilterApi.Ids(body["modelIdList"]).Concat(FilterApi.Ids(body["modelId"])).ToList();
            var adverts = FilterApi.Find(new JsonObject
            {
                ["markIdList"] = new JsonArray(marks.Select(id => (JsonNode)id).ToArray()),
                ["modelIdList"] = new JsonArray(models.Select(id => (JsonNode)id).ToArray()),
                ["generationIdList"] = body["generationIdList"]?.DeepClone(),
                ["markTypeList"] = body["markTypeList"]?.DeepClone(),
                ["isBrandsExclude"] = body["isBrandsExclude"]?.DeepClone()
            }, store);
            var years = FilterApi.Ids(body["years"]);
            var inYears = adverts.Where(item => (years.Count == 0 || years.Contains((int)item["year"]))
                && FilterApi.Within((double?)item["year"], (double?)body["yearMin"], (double?)body["yearMax"])).ToArray();

            return Results.Json(new
            {
                marks = FilterApi.Find(new JsonObject { ["markTypeList"] = body["markTypeList"]?.DeepClone() }, store)
                    .Select(item => (int)item["markId"]).Distinct().OrderBy(id => id),
                markTypes = store.Marks.Select(item => (int?)item["markType"]).Where(id => id != null).Distinct().OrderBy(id => id),
                models = store.Models.Where(item => marks.Contains((int)item["markId"])).Select(item => new
                {
                    id = (int)item["id"],
                    name = (string)item["name"],
                    intValue = (int)item["markId"],
                    data = new { generations = store.Generations.Where(gen => (int)gen["modelId"] == (int)item["id"]) }
                }),
                modifications = Array.Empty<object>(),
                generations = store.Generations.Where(item => models.Contains((int)item["modelId"]))
                    .Select(item => new { id = (int)item["id"], name = (string)item["name"] }),
                years = adverts.Select(item => (int)item["year"]).Distinct().OrderBy(year => year),
                bodyTypes = inYears.Select(item => (int)item["bodyType"]).Distinct().OrderBy(id => id),
                engines = inYears.Select(item => (int)item["engine"]).Distinct().OrderBy(id => id),
                transmissions = inYears.Select(item => (int)item["transmission"]).Distinct().OrderBy(id => id),
                volumes = inYears.Select(item => (double)item["volume"]).Distinct().OrderBy(volume => volume),
                powers = Array.Empty<int>()
            });
        }

        /// <summary>
        /// The regions and their cities (the app's RegionCatalog) with a hash of their contents. The
        /// app sends the hash it holds; the catalog comes back whole either way.
        /// </summary>
        private static IResult GetRegionCatalog(string hash, Store store)
        {
            var regions = store.Regions.Select((item, index) => new
            {
                id = (int)item["id"],
                dorviraId = (int)item["id"],
                name = (string)item["name"],
                sortIndex = index,
                citiesCount = store.Cities.Count(city => (int)city["regionId"] == (int)item["id"])
            }).ToList();
            var text = System.Text.Json.JsonSerializer.Serialize(regions) + store.Cities.ToJsonString();
            return Results.Json(new
            {
                hash = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(text))),
                regions,
                cities = store.Cities
            });
        }
    }
}
