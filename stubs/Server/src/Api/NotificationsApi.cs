// Stand-in for the marketplace backend's /Notifications controller (the app's INotificationsApi):
// the user's notification channels and their unread count (nothing here sends notices yet, so
// none).
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server.Api
{
    public static class NotificationsApi
    {
        public static void Map(IEndpointRouteBuilder app)
        {
            var user = app.MapGroup("/Notifications").RequireAuthorization();

            user.MapGet("/Hub", () => Results.Json(Array.Empty<object>()));
            user.MapGet("/HubBadge", () => Results.Json(new { badge = 0 }));
        }
    }
}
