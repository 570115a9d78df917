// Stand-in for the marketplace backend's /DorviraPrePublish controller (the app's
// IDorviraPrePublishApi): what the pre-publication service's configurator shows the user: the
// region the service works in, and whether the user's tariff must be bought or prolonged for it.
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server.Api
{
    public static class DorviraPrePublishApi
    {
        // The app's TariffBannerState.
        private const int ShowBuyBanner = 1, DoNotShowBanner = 2, ShowProlongBanner = 3;

        public static void Map(IEndpointRouteBuilder app)
        {
            app.MapGroup("/DorviraPrePublish").RequireAuthorization().MapGet("/GetConfiguratorInfo", (int? duration, Store store, HttpContext context) =>
            {
                var current = store.CurrentUser(context);
                if (current == null)
                {
                    return Results.Unauthorized();
                }

                // The service runs only with a tariff: one to buy on the free tariff, to prolong when
                // it ends before the service's days do.
                var end = current.TariffEndDate(store);
                var days = (int)store.PrePublish["days"];
                var lost = end == null ? days : Math.Max(0, days - (int)Math.Ceiling((end.Value - DateTimeOffset.UtcNow).TotalDays));
                return Results.Json(new
                {
                    favouriteRegionsIds = store.PrePublishRegion(current) is { } region ? new[] { region } : Array.Empty<int>(),
                    tariffBannerState = end == null ? ShowBuyBanner : lost > 0 ? ShowProlongBanner : DoNotShowBanner,
                    lostAdpDays = lost
                });
            });
        }
    }
}
