// Stand-in for the marketplace backend's /Story controller (the app's IStoryApi): the stories
// shown before sign-in (none are kept yet).
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server.Api
{
    public static class StoryApi
    {
        public static void Map(IEndpointRouteBuilder app)
        {
            var g = app.MapGroup("/Story");

            g.MapGet("/GetUnauthorized", () => Results.Json(Array.Empty<object>()));
        }
    }
}
