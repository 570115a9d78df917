// Stand-in for the marketplace backend's /Recommender controller (the app's IRecommenderApi): the
// adverts recommended to the user, those of the user's region, newest first; the adverts the app
// reports it has shown from them are kept per user.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server
{
    public partial class User
    {
        /// <summary>The recommended adverts the app has shown the user.</summary>
        public HashSet<int> RecommendationsShown { get; } = new HashSet<int>();
    }
}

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
                        .OrderByDescending(item => DateTimeOffset.Parse((string)item["publishDate"]))
                        .Select(store.Forecast))
                    : Results.Unauthorized());
            user.MapPost("/Shown", (ShownRequest body, Store store, HttpContext context) =>
            {
                var current = store.CurrentUser(context);
                if (current == null)
                {
                    return Results.Unauthorized();
                }

                lock (current.RecommendationsShown)
                {
                    current.RecommendationsShown.UnionWith(body?.Ids ?? Array.Empty<int>());
                }

                return Replies.Ok();
            });
        }

        public class ShownRequest { public int[] Ids { get; set; } }
    }
}
