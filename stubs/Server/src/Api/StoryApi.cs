// Stand-in for the marketplace backend's /Story controller (the app's IStoryApi): the stories and
// in-app communications (the seed's stories for everyone and its inAppCommunications for the users
// they name, the app's InAppCommunicationModel), each with the time the user last viewed it;
// viewing and closing one are kept per user, and a closed one is not shown to that user again;
// a user who has not signed in gets the stories with nothing viewed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server
{
    public partial class User
    {
        /// <summary>When the user last viewed each story (by story id).</summary>
        public Dictionary<int, DateTime> StoriesViewed { get; } = new Dictionary<int, DateTime>();

        /// <summary>The stories the user closed.</summary>
        public HashSet<int> StoriesClosed { get; } = new HashSet<int>();
    }

    public partial class Store
    {
        /// <summary>The stories everyone is shown and the in-app communications the seed names the user for.</summary>
        private IEnumerable<JsonNode> StoriesFor(User user) =>
            Stories.Concat(Seed["inAppCommunications"]?.AsArray() ?? new JsonArray())
                .Where(story => story["userIds"] is not JsonArray ids || (user != null && ids.Any(id => (int)id == user.Id)));

        public JsonNode FindStory(int id, User user = null) => StoriesFor(user).FirstOrDefault(story => (int)story["id"] == id);

        /// <summary>
        /// The stories as the user sees them: those the user has not closed, with viewedTime set to
        /// when the user last viewed each (none for a user who has not signed in).
        /// </summary>
        public JsonObject[] StoriesOf(User user)
        {
            lock (_gate)
            {
                return StoriesFor(user)
                    .Where(story => user == null || !user.StoriesClosed.Contains((int)story["id"]))
                    .Select(story => StoryOf(story, user))
                    .ToArray();
            }
        }

        public JsonObject StoryOf(JsonNode story, User user)
        {
            var copy = story.DeepClone().AsObject();
            copy.Remove("userIds");
            if (user != null && user.StoriesViewed.TryGetValue((int)story["id"], out var viewed))
            {
                copy["viewedTime"] = viewed;
            }

            return copy;
        }

        /// <summary>Keeps that the user viewed (or closed) the story; false for a story it doesn't know.</summary>
        public bool MarkStory(User user, int id, bool close)
        {
            if (FindStory(id, user) == null)
            {
                return false;
            }

            lock (_gate)
            {
                if (close)
                {
                    user.StoriesClosed.Add(id);
                }
                else
                {
                    user.StoriesViewed[id] = DateTime.Now;
                }
            }

            Console.WriteLine($"[story] user {user.Id} {(close ? "closed" : "viewed")} story {id}");
            return true;
        }
    }
}

namespace Server.Api
{
    public static class StoryApi
    {
        public static void Map(IEndpointRouteBuilder app)
        {
            var g = app.MapGroup("/Story");
            var user = app.MapGroup("/Story").RequireAuthorization();

            g.MapGet("/GetUnauthorized", (Store store) => Results.Json(store.StoriesOf(null)));
            user.MapGet("/{id:int}", (int id, Store store, HttpContext context) =>
                store.FindStory(id, store.CurrentUser(context)) is { } story ? Results.Json(store.StoryOf(story, store.CurrentUser(context))) : Replies.Refused("История не найдена"));
            user.MapPut("/View/{id:int}", (int id, Store store, HttpContext context) => Mark(store, context, id, false));
            user.MapPut("/Close/{id:int}", (int id, Store store, HttpContext context) => Mark(store, context, id, true));
        }

        private static IResult Mark(Store store, HttpContext context, int id, bool close)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            return store.MarkStory(current, id, close) ? Results.Ok() : Replies.Refused("История не найдена");
        }
    }
}
