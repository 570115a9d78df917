// Stand-in for the marketplace backend's /DorviraOffer controller (the app's IDorviraOfferApi): the
// user's Avito ID, kept on the user (the page itself refuses an empty or malformed one).
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server
{
    public partial class User
    {
        /// <summary>The user's Avito ID (the app's SetDorviraIdDto), once the user sent it.</summary>
        public long? DorviraId { get; set; }
    }
}

namespace Server.Api
{
    public static class DorviraOfferApi
    {
        public static void Map(IEndpointRouteBuilder app)
        {
            app.MapGroup("/DorviraOffer").RequireAuthorization().MapPost("/SetDorviraId", (JsonObject body, Store store, HttpContext context) =>
                GarageApi.WithUser(store, context, user =>
                {
                    user.DorviraId = (long)body["dorviraUserId"];
                    store.Console.WriteLine($"[dorvira] user {user.Id} set Avito ID {user.DorviraId}");
                    return Replies.Ok();
                }));
        }
    }
}
