// Stand-in for the marketplace backend's /Story controller (the app's IStoryApi): the stories
// shown before sign-in (none are kept yet), and the signed-in user's in-app communications (the
// seed's stories and its inAppCommunications for that user), which the app marks viewed or closed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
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
            var user = app.MapGroup("/Story").RequireAuthorization();

            g.MapGet("/GetUnauthorized", () => Results.Json(Array.Empty<object>()));
            user.MapPut("/View/{id:int}", (int id, Store store, HttpContext context) => Mark(id, "viewed", store, context));
            user.MapPut("/Close/{id:int}", (int id, Store store, HttpContext context) => Mark(id, "closed", store, context));
        }

        /// <summary>
        /// The user's in-app communications (the app's InAppCommunicationModel): the stories every
        /// user is shown and those the seed names the user for, with the time the user viewed one,
        /// and a closed one disabled.
        /// </summary>
        public static JsonArray InAppCommunicationsOf(User user, Store store)
        {
            var marks = store.StoryMarksOf(user);
            return new JsonArray(store.Stories.Concat(store.Seed["inAppCommunications"].AsArray())
                .Where(item => item["userIds"] is not JsonArray ids || ids.Any(id => (int)id == user.Id))
                .Select(item =>
                {
                    var copy = item.DeepClone().AsObject();
                    copy.Remove("userIds");
                    if (marks.TryGetValue(((int)item["id"], "viewed"), out var viewed))
                    {
                        copy["viewedTime"] = viewed;
                    }

                    if (marks.ContainsKey(((int)item["id"], "closed")))
                    {
                        copy["enabled"] = false;
                    }

                    return (JsonNode)copy;
                }).ToArray());
        }

        private static IResult Mark(int id, string mark, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            if (!InAppCommunicationsOf(current, store).Any(item => (int)item["id"] == id))
            {
                return Results.NotFound();
            }

            store.MarkStory(current, id, mark);
            store.Console.WriteLine($"[story] user {current.Id} {mark} {id}");
            return Results.Ok();
        }
    }
}

namespace Server
{
    public partial class Store
    {
        private readonly Dictionary<(int user, int id, string mark), DateTime> _storyMarks = new Dictionary<(int, int, string), DateTime>();

        /// <summary>The user's in-app communications marked viewed or closed, and when (the first time).</summary>
        public Dictionary<(int id, string mark), DateTime> StoryMarksOf(User user)
        {
            lock (_gate)
            {
                return _storyMarks.Where(pair => pair.Key.user == user.Id).ToDictionary(pair => (pair.Key.id, pair.Key.mark), pair => pair.Value);
            }
        }

        public void MarkStory(User user, int id, string mark)
        {
            lock (_gate)
            {
                _storyMarks.TryAdd((user.Id, id, mark), DateTime.Now);
            }
        }
    }
}
