// Stand-in for the clickstream collector (the app's IClickstreamApi): takes the app's batches of
// analytics events and answers that they came; nothing reads them back.
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server.Api
{
    public static class ClickstreamApi
    {
        public static void Map(IEndpointRouteBuilder app)
        {
            app.MapPost("/clickstream/mobile/events/0/json", (JsonObject body) => Results.Text("ok"));
        }
    }
}
