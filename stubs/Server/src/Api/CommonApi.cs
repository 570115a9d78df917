// Stand-in for the marketplace backend's /Common controller (the app's ICommonApi): regions, the
// region catalog, a brand's models and what a filter can choose, from seed.json; an advert's address.
using System;
using System.Collections.Generic;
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
            // The advert's own page on the marketplace, for the app to open outside.
            g.MapGet("/GetAdvertUrl", (int id, Store store) => store.FindAdvert(id) == null
                ? Replies.Refused("Объявление не найдено")
                : Replies.Ok($"https://adverts.example/{id}"));
        }

        /// <summary>
        /// What the filter can still choose among the seed adverts (the app's FilterDictionaryModel):
        /// the brands that have adverts, the models of the brands asked for with their generations,
        /// and the years, bodies, engines, transmissions and volumes of the adverts of those brands
        /// and models.
        /// </summary>
        private static IResult GetFilterDictionary(JsonObject body, Store store)
        {
            var marks = Ids(body["markIdList"]).Concat(Ids(body["markId"])).ToList();
            var models = Ids(body["modelIdList"]).Concat(Ids(body["modelId"])).ToList();
            var adverts = store.Adverts
                .Where(item => marks.Count == 0 || marks.Contains((int)item["markId"]))
                .Where(item => models.Count == 0 || models.Contains((int)item["modelId"]))
                .ToList();

            return Results.Json(new
            {
                marks = store.Adverts.Select(item => (int)item["markId"]).Distinct().OrderBy(id => id),
                markTypes = Array.Empty<int>(),
                models = store.Models.Where(item => marks.Contains((int)item["markId"])).Select(item => new
                {
                    id = (int)item["id"],
                    name = (string)item["name"],
                    data = new { generations = store.Generations.Where(gen => (int)gen["modelId"] == (int)item["id"]) }
                }),
                modifications = Array.Empty<object>(),
                generations = store.Generations.Where(item => models.Contains((int)item["modelId"]))
                    .Select(item => new { id = (int)item["id"], name = (string)item["name"] }),
                years = adverts.Select(item => (int)item["year"]).Distinct().OrderBy(year => year),
                bodyTypes = adverts.Select(item => (int)item["bodyType"]).Distinct().OrderBy(id => id),
                engines = adverts.Select(item => (int)item["engine"]).Distinct().OrderBy(id => id),
                transmissions = adverts.Select(item => (int)item["transmission"]).Distinct().OrderBy(id => id),
                volumes = adverts.Select(item => (double)item["volume"]).Distinct().OrderBy(volume => volume),
                powers = Array.Empty<int>()
            });
        }

        private static IEnumerable<int> Ids(JsonNode node) =>
            node == null ? Enumerable.Empty<int>()
            : node is JsonArray list ? list.Select(id => (int)id)
            : new[] { (int)node };

        /// <summary>
        /// The regions (the app's RegionCatalog) with a hash of their contents; the seed holds no
        /// cities. The app sends the hash it holds; the catalog comes back whole either way.
        /// </summary>
        private static IResult GetRegionCatalog(string hash, Store store)
        {
            var regions = store.Regions.Select((item, index) => new
            {
                id = (int)item["id"],
                name = (string)item["name"],
                sortIndex = index,
                citiesCount = 0
            }).ToList();
            var text = System.Text.Json.JsonSerializer.Serialize(regions);
            return Results.Json(new
            {
                hash = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(text))),
                regions,
                cities = Array.Empty<object>()
            });
        }
    }
}
