// Stand-in for the marketplace backend's /ClientApi controller (the app's IClientApi): the
// dictionaries, brands and generations from seed.json.
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server.Api
{
    public static class ClientApi
    {
        public static void Map(IEndpointRouteBuilder app)
        {
            var g = app.MapGroup("/ClientApi");

            g.MapGet("/GetConstants", (Store store) => Results.Json(store.Dictionaries));
            g.MapGet("/GetMarks", (Store store) => Results.Json(store.Marks));
            g.MapGet("/GetGenerations", (int modelId, Store store) =>
                Results.Json(store.Generations.Where(item => (int)item["modelId"] == modelId)));
        }
    }
}
