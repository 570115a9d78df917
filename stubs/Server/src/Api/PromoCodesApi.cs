// Stand-in for the marketplace backend's /Promocodes controller (the app's IPromoCodesApi): the
// filter restrictions of the user's active promo code; nothing here gives promo codes, so none.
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
    }
}
