// Stand-in for the marketplace backend's /MyAccount controller (the app's IMyAccountApi): the
// account header's tariff block, from the user's tariff and the seed's tariff catalog.
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server.Api
{
    public static class MyAccountApi
    {
        // The app's ButtonTypeEnum.
        private const int ExtendTariff = 2;
        private const int BuyTariff = 3;

        public static void Map(IEndpointRouteBuilder app)
        {
            var user = app.MapGroup("/MyAccount").RequireAuthorization();

            user.MapGet("/GetHeaderInfo", GetHeaderInfo);
        }

        /// <summary>
        /// The user's tariff (the app's HeaderInfoModel): the free one offers to buy a tariff, a paid
        /// one (named as its group in the catalog) to extend it.
        /// </summary>
        private static IResult GetHeaderInfo(Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            var group = store.Tariffs["groups"].AsArray()
                .FirstOrDefault(g => g["tariffs"].AsArray().Any(t => (int)t["id"] == current.TariffId));
            return Results.Json(new
            {
                isDefaultFreeTariff = current.TariffId == null,
                tariffId = current.TariffId ?? 0,
                name = (string)group?["name"] ?? (string)store.Tariffs["freeDescription"]["title"],
                buttonType = current.TariffId == null ? BuyTariff : ExtendTariff,
                showHighlight = false
            });
        }
    }
}
