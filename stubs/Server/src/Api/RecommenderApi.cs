// Stand-in for the marketplace backend's /Recommender controller (the app's IRecommenderApi): the
// adverts recommended to the user, those of the user's region, newest first.
using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server.Api
{
    public static class RecommenderApi
    {
        public static void Map(IEndpointRouteBuilder app)
        {
            var user = app.MapGroup("/Recommender").RequireAuthorization();

            user.MapGet("/List", (Store store, HttpContext context) =>
                store.CurrentUser(context) is { } current
                    ? Results.Json(store.Adverts
                        .Where(item => (int?)item["regionId"] == current.RegionId)
                        .OrderByDescending(item => DateTimeOffset.Parse((string)item["publishDate"])))
                    : Results.Unauthorized());
        }
    }
}
