// Stand-in for the marketplace backend's /Filter controller (the app's IFilterApi): the user's
// filters. Every user has a current filter (the search the app shows), empty until the user saves
// one (POST /Search/SaveFilter); the other filters the user saved come with it. A filter's details
// count the seed adverts it matches.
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
            user.MapPost("/GetFilterDetails", (JsonObject filter, Store store) =>
                Results.Json(new { actualCount = store.Adverts.Count(item => Matches(filter, item)) }));
        }

        /// <summary>
        /// True when the advert has the brand, model, generation, region and body the filter lists
        /// (an empty list allows all) and its price, year and mileage lie within the filter's bounds.
        /// </summary>
        public static bool Matches(JsonObject filter, JsonNode advert) =>
            In(filter["markIdList"], advert["markId"], (bool?)filter["isBrandsExclude"] ?? false)
            && In(filter["modelIdList"], advert["modelId"], (bool?)filter["isBrandsExclude"] ?? false)
            && In(filter["generationIdList"], advert["generationId"], (bool?)filter["isBrandsExclude"] ?? false)
            && In(filter["dorviraRegionIdList"], advert["regionId"], false)
            && In(filter["bodyTypeList"], advert["bodyType"], false)
            && Within((int?)advert["price"], (int?)filter["priceMin"], (int?)filter["priceMax"])
            && Within((int?)advert["year"], (int?)filter["yearMin"], (int?)filter["yearMax"])
            && Within((int?)advert["mileage"], (int?)filter["mileageMin"], (int?)filter["mileageMax"]);

        private static bool In(JsonNode list, JsonNode value, bool exclude)
        {
            var ids = list?.AsArray().Select(id => (int)id).ToList();
            if (ids == null || ids.Count == 0)
            {
                return true;
            }

            return ids.Contains((int)value) != exclude;
        }

        private static bool Within(int? value, int? min, int? max) =>
            (min == null || value >= min) && (max == null || value <= max);

        private static IResult GetMyFilters(Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            var saved = store.FiltersOf(current);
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
