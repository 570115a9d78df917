// Stand-in for the marketplace backend's /MyAccount controller (the app's IMyAccountApi): the
// header of the user's tariff (its name, what is left of it, which button it offers).
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server.Api
{
    public static class MyAccountApi
    {
        // The app's ButtonTypeEnum.
        private const int ExtendTariff = 2, BuyTariff = 3;

        public static void Map(IEndpointRouteBuilder app)
        {
            var user = app.MapGroup("/MyAccount").RequireAuthorization();

            user.MapGet("/GetHeaderInfo", (Store store, HttpContext context) =>
            {
                var current = store.CurrentUser(context);
                if (current == null)
                {
                    return Results.Unauthorized();
                }

                var tariff = store.FindTariff(current.TariffId);
                var end = current.TariffEndDate(store);
                var days = tariff == null ? 0 : (int)tariff["tariffDurationDays"];
                var left = end == null ? 0 : Math.Max(0, (int)Math.Ceiling((end.Value - DateTimeOffset.UtcNow).TotalDays));
                return Results.Json(new
                {
                    isDefaultFreeTariff = tariff == null,
                    tariffId = current.TariffId ?? 0,
                    name = tariff == null ? (string)store.Tariffs["freeDescription"]["title"] : Store.TariffName(tariff),
                    additionalText = tariff == null ? null : $"Осталось дней: {left}",
                    progress = tariff == null ? null : new { percent = 100 * left / days, color = left > 3 ? 1 : 2 },
                    buttonType = tariff == null ? BuyTariff : ExtendTariff,
                    showHighlight = false
                });
            });
        }
    }
}
