// Stand-in for the marketplace backend's /Common controller (the app's ICommonApi): regions and
// a brand's models from seed.json.
using System.Linq;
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
        }
    }
}
