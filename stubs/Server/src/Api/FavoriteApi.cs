// Stand-in for the marketplace backend's /Favorite controller (the app's IFavoriteApi): the
// favourite statuses from seed.json.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server.Api
{
    public static class FavoriteApi
    {
        public static void Map(IEndpointRouteBuilder app)
        {
            var user = app.MapGroup("/Favorite").RequireAuthorization();

            user.MapGet("/FavoriteStatuses", (Store store) => Results.Json(store.FavoriteStatuses));
        }
    }
}
