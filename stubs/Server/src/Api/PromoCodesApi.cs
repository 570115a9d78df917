// Stand-in for the marketplace backend's /Promocodes controller (the app's IPromoCodesApi): the
// filter restrictions of the user's active promo code (none), the user's promo codes a purchase
// offers and the code typed for it.
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server.Api
{
    public static class PromoCodesApi
    {
        public static void Map(IEndpointRouteBuilder app)
        {
            var user = app.MapGroup("/Promocodes").RequireAuthorization();

            user.MapPost("/GetActivePromocodeFilter", () => Results.Json<object>(null));
        }

        /// <summary>
        /// The promo codes a purchase page offers (the user's codes that apply to what the
        /// GetPaymentInfoRequest body buys; all of them for an empty one) and the code typed there,
        /// found among the user's codes when it applies to that purchase.
        /// </summary>
        public static void MapPurchases(IEndpointRouteBuilder app)
        {
            var user = app.MapGroup("/Promocodes").RequireAuthorization();

            user.MapPost("/Get", (JsonObject body, Store store, HttpContext context) =>
                store.CurrentUser(context) is { } current
                    ? Results.Json(store.PromoCodesOf(current, body["type"] == null && body["items"] == null ? null : body))
                    : Results.Unauthorized());
            user.MapPost("/Find", (string promocode, JsonObject body, Store store, HttpContext context) =>
            {
                var current = store.CurrentUser(context);
                if (current == null)
                {
                    return Results.Unauthorized();
                }

                var code = store.PromoCodesOf(current).FirstOrDefault(c => string.Equals((string)c["code"], promocode?.Trim(), System.StringComparison.OrdinalIgnoreCase));
                var purchase = body["type"] == null && body["items"] == null ? null : body;
                return code == null ? Replies.Refused("Промокод не найден")
                    : !store.PromoCodesOf(current, purchase).Contains(code) ? Replies.Refused("Промокод не подходит к этой покупке")
                    : Results.Json(code);
            });
        }
    }
}
