// Stand-in for the marketplace backend's /ResellerSchool controller (the app's IResellerSchoolApi):
// the school's settings for the user (whether the user's application to the training was sent) and
// sending that application. Also the training page's comment, which the app sends through
// ISettingsApi (POST /Settings/AddLearningComment, a JSON string): kept per user here, beside the
// training, since the settings job serves the rest of /Settings.
using System.Collections.Generic;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;

namespace Server
{
    public partial class User
    {
        /// <summary>Whether the user applied to the school's training.</summary>
        public bool SchoolApplicationSent { get; set; }

        /// <summary>What the user wrote on the training page, oldest first.</summary>
        public List<string> LearningComments { get; } = new List<string>();
    }
}

namespace Server.Api
{
    public static class ResellerSchoolApi
    {
        public static void Map(IEndpointRouteBuilder app)
        {
            var user = app.MapGroup("/ResellerSchool").RequireAuthorization();

            user.MapGet("/Settings", (Store store, HttpContext context) =>
                store.CurrentUser(context) is { } current
                    ? Results.Json(new { isApplicationSent = current.SchoolApplicationSent })
                    : Results.Unauthorized());
            user.MapPost("/SendApplication", (Store store, HttpContext context) =>
            {
                var current = store.CurrentUser(context);
                if (current == null)
                {
                    return Results.Unauthorized();
                }

                current.SchoolApplicationSent = true;
                return Replies.Ok();
            });

            app.MapPost("/Settings/AddLearningComment", ([FromBody] string comment, Store store, HttpContext context) =>
            {
                var current = store.CurrentUser(context);
                if (current == null)
                {
                    return Results.Unauthorized();
                }

                if (string.IsNullOrWhiteSpace(comment))
                {
                    return Replies.Refused("Напишите комментарий");
                }

                lock (current.LearningComments)
                {
                    current.LearningComments.Add(comment.Trim());
                }

                store.Console.WriteLine($"[training] user {current.Id} commented: {comment.Trim()}");
                return Replies.Ok();
            }).RequireAuthorization();
        }
    }
}
