// Stand-in for the marketplace backend's web pages that the app's web views open under BaseHost
// (the seed's webPages: special programs, support chat, landings), served as plain pages (a
// document the app downloads, such as the sample contract, as a PDF of its lines). A
// landing that takes an application shows its button unless the app asks it with
// disableRequest=true.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server
{
    public static class WebPages
    {
        public static void Map(IEndpointRouteBuilder app, Store store)
        {
            foreach (var page in store.Seed["webPages"].AsArray())
            {
                app.MapGet((string)page["path"], (bool? disableRequest) => (bool?)page["pdf"] == true
                    ? Results.File(Api.CheckApi.Pdf(page["lines"].AsArray().Select(line => (string)line)), "application/pdf")
                    : Html((string)page["title"], page["lines"].AsArray().Select(line => (string)line)
                        .Append(disableRequest == true ? (string)page["requestSent"] : (string)page["request"])));
            }
        }

        public static IResult Html(string title, IEnumerable<string> lines) => Results.Content(
            $"<html><head><title>{WebUtility.HtmlEncode(title)}</title></head><body>"
            + string.Concat(lines.Where(line => line != null).Select(line => $"<p>{WebUtility.HtmlEncode(line)}</p>"))
            + "</body></html>", "text/html; charset=utf-8");
    }

    public partial class Store
    {
        /// <summary>The whole seed, for the sections that only one group of endpoints reads.</summary>
        public JsonObject Seed { get; }
    }
}
