// Stand-in for the marketplace backend's /Promocodes controller (the app's IPromoCodesApi): the
// user's promo codes (those the seed gives to the user; on a purchase page those that apply to what
// it buys), finding a typed code among the seed's codes, and the filter restrictions of the user's
// active promo code (the user's code that carries a filter in the seed).
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server
{
    public partial class Store
    {
        /// <summary>
        /// The promo codes the server knows (the app's PromoCodeModel, with the ids of the users it
        /// was given to in userIds).
        /// </summary>
        public JsonArray PromoCodes { get; private set; }

        private void LoadPromoCodes(JsonObject seed) => PromoCodes = seed["promoCodes"].AsArray();

        /// <summary>
        /// The known code typed, in any letter case and around spaces (the user's own first, where
        /// the same code was given to several users), or null.
        /// </summary>
        public JsonNode FindPromoCode(string code, User user) =>
            PromoCodes.Where(item => string.Equals((string)item["code"], code?.Trim(), StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(item => item["userIds"].AsArray().Any(id => (int)id == user.Id)).FirstOrDefault();
    }
}

namespace Server.Api
{
    public static class PromoCodesApi
    {
        public static void Map(IEndpointRouteBuilder app)
        {
            var user = app.MapGroup("/Promocodes").RequireAuthorization();

            user.MapPost("/GetActivePromocodeFilter", (Store store, HttpContext context) => store.CurrentUser(context) is { } current
                ? Results.Json(store.PromoCodes.FirstOrDefault(code => code["filter"] != null && code["userIds"].AsArray().Any(id => (int)id == current.Id))?["filter"])
                : Results.Unauthorized());
            // The user's promo codes (on a purchase page those that apply to what the
            // GetPaymentInfoRequest body buys; all of them for an empty one) and a typed code, found
            // among the seed's codes; on a purchase page it must be the user's and apply to it.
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

                var code = store.FindPromoCode(promocode, current);
                var purchase = body["type"] == null && body["items"] == null ? null : body;
                return code == null ? Replies.Refused("Промокод не найден")
                    : purchase != null && !store.PromoCodesOf(current, purchase).Contains(code) ? Replies.Refused("Промокод не подходит к этой покупке")
                    : Results.Json(code);
            });
        }
    }
}
