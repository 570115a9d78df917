// Stand-in for the marketplace backend's /ResellerSchool controller (the app's IResellerSchoolApi):
// the school's settings for the user (whether their application was sent) and the applications
// the users send, one each.
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server.Api
{
    public static class ResellerSchoolApi
    {
        public static void Map(IEndpointRouteBuilder app)
        {
            var user = app.MapGroup("/ResellerSchool").RequireAuthorization();

            user.MapGet("/Settings", Settings);
            user.MapPost("/SendApplication", SendApplication);
        }

        /// <summary>
        /// The school's settings (the app's ResellerSchoolSettings).
        /// </summary>
        private static IResult Settings(Store store, HttpContext context) =>
            store.CurrentUser(context) is { } current
                ? Results.Json(new { isApplicationSent = store.SchoolApplicationOf(current) != null })
                : Results.Unauthorized();

        /// <summary>
        /// Keeps the user's application; a second one is refused.
        /// </summary>
        private static IResult SendApplication(Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            if (!store.AddSchoolApplication(current))
            {
                return Replies.Refused("Заявка уже отправлена");
            }

            store.Console.WriteLine($"[school] application from user {current.Id} ({current.Name}, {current.Phone})");
            return Replies.Ok();
        }
    }
}

namespace Server
{
    public partial class Store
    {
        private readonly Dictionary<int, DateTimeOffset> _schoolApplications = new Dictionary<int, DateTimeOffset>();

        /// <summary>When the user sent their school application, or null.</summary>
        public DateTimeOffset? SchoolApplicationOf(User user)
        {
            lock (_gate)
            {
                return _schoolApplications.TryGetValue(user.Id, out var sent) ? sent : null;
            }
        }

        public bool AddSchoolApplication(User user)
        {
            lock (_gate)
            {
                return _schoolApplications.TryAdd(user.Id, DateTimeOffset.UtcNow);
            }
        }
    }
}
