// Stand-in for the marketplace backend's /Posting controller (the app's IPostingApi): what a VIN
// tells of a car (the app's VinInfoModel), from the seed adverts (those before publication too)
// that carry that VIN.
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server.Api
{
    public static class PostingApi
    {
        public static void Map(IEndpointRouteBuilder app)
        {
            app.MapGroup("/Posting").RequireAuthorization().MapGet("/GetVinInfo", (string vin, Store store) =>
            {
                var advert = store.Adverts.Concat(store.PrePublishAdverts)
                    .FirstOrDefault(a => string.Equals((string)a["vin"], vin?.Trim(), System.StringComparison.OrdinalIgnoreCase));
                if (advert == null)
                {
                    return Replies.Refused("По этому VIN ничего не найдено");
                }

                string Named(System.Text.Json.Nodes.JsonArray list, string field) =>
                    (string)list.FirstOrDefault(item => (int)item["id"] == (int?)advert[field])?["name"];
                return Results.Json(new
                {
                    markId = (int?)advert["markId"],
                    markName = Named(store.Marks, "markId"),
                    modelId = (int?)advert["modelId"],
                    modelName = Named(store.Models, "modelId"),
                    generationId = (int?)advert["generationId"],
                    generationName = Named(store.Generations, "generationId"),
                    volume = (decimal?)advert["volume"],
                    year = (int?)advert["year"],
                    mileage = (int?)advert["mileage"],
                    bodyType = new { galralioValue = (int?)advert["bodyType"] },
                    transmission = new { galralioValue = (int?)advert["transmission"] },
                    engine = new { galralioValue = (int?)advert["engine"] },
                    color = new { galralioValue = (int?)advert["color"] }
                });
            });
        }
    }
}
