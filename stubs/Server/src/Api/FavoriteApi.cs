// Stand-in for the marketplace backend's /Favorite controller (the app's IFavoriteApi): each user's
// favourite adverts kept on the server (added, listed newest first with the advert's data, filtered
// by status and date, given a status or note, removed one, several or all the filter matches), and
// the favourite statuses from seed.json.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server
{
    /// <summary>
    /// One advert in a user's favourites: the record's own id, the advert's id, when it was added,
    /// and what the user set on it (status, note, reminders).
    /// </summary>
    public class FavoriteAdvert
    {
        public int Id { get; set; }
        public int AdvertId { get; set; }
        public DateTimeOffset Added { get; set; }
        public int? Status { get; set; }
        public int StatusType { get; set; }
        public string Comment { get; set; }
        public string ReasonRejection { get; set; }
        public int? RedemptionPrice { get; set; }
        public bool NotifyAtDate { get; set; }
        public DateTime? NotifyDate { get; set; }
        public bool NotifyAtChangePrice { get; set; }
        public int? NotifychangePriceGreater { get; set; }
    }

    public partial class User
    {
        /// <summary>The user's favourite adverts, in the order they were added.</summary>
        public List<FavoriteAdvert> Favorites { get; } = new List<FavoriteAdvert>();
    }

    public partial class Store
    {
        private int _lastFavoriteId;

        public JsonNode FindAdvert(int advertId) => Adverts.FirstOrDefault(item => (int)item["id"] == advertId);

        /// <summary>
        /// Adds the advert to the user's favourites (once: an advert already there keeps its record);
        /// null when no such advert is known.
        /// </summary>
        public FavoriteAdvert AddFavorite(User user, int advertId)
        {
            if (FindAnyAdvert(advertId) == null)
            {
                return null;
            }

            lock (_gate)
            {
                var favorite = user.Favorites.FirstOrDefault(f => f.AdvertId == advertId);
                if (favorite == null)
                {
                    favorite = new FavoriteAdvert { Id = ++_lastFavoriteId, AdvertId = advertId, Added = DateTimeOffset.UtcNow };
                    user.Favorites.Add(favorite);
                }

                return favorite;
            }
        }

        /// <summary>Removes the user's favourites that the condition picks.</summary>
        public void RemoveFavorites(User user, Func<FavoriteAdvert, bool> which)
        {
            lock (_gate)
            {
                user.Favorites.RemoveAll(f => which(f));
            }
        }

        public FavoriteAdvert FindFavorite(User user, int advertId)
        {
            lock (_gate)
            {
                return user.Favorites.FirstOrDefault(f => f.AdvertId == advertId);
            }
        }

        public FavoriteAdvert[] FavoritesOf(User user)
        {
            lock (_gate)
            {
                return user.Favorites.ToArray();
            }
        }
    }
}

namespace Server.Api
{
    public static class FavoriteApi
    {
        public static void Map(IEndpointRouteBuilder app)
        {
            var user = app.MapGroup("/Favorite").RequireAuthorization();

            user.MapGet("/FavoriteStatuses", (Store store) => Results.Json(store.FavoriteStatuses));
            user.MapPost("/AddFavorite", AddFavorite);
            user.MapPost("/DeleteFavorite", DeleteFavorite);
            user.MapPost("/DeleteFavorites", DeleteFavorites);
            user.MapPost("/GetFavorites", GetFavorites);
            user.MapPost("/SetFavoriteStatus", SetFavoriteStatus);
            user.MapPost("/FavoriteStatusHandle", FavoriteStatusHandle);
            user.MapPost("/SetFavoriteNote", SetFavoriteNote);
        }

        /// <summary>The favourite as the app's AdvertFavoriteModel.</summary>
        public static JsonObject Model(FavoriteAdvert favorite, User user, Store store) => new JsonObject
        {
            ["id"] = favorite.Id,
            ["advertId"] = favorite.AdvertId,
            ["userId"] = user.Id,
            ["userName"] = user.Name,
            ["userEmail"] = user.Email,
            ["status"] = favorite.Status,
            ["statusType"] = favorite.StatusType,
            ["statusName"] = (string)store.FavoriteStatuses.FirstOrDefault(s => (int?)s["id"] == favorite.Status)?["name"],
            ["comment"] = favorite.Comment,
            ["reasonRejection"] = favorite.ReasonRejection,
            ["redemptionPrice"] = favorite.RedemptionPrice,
            ["notifyAtDate"] = favorite.NotifyAtDate,
            ["notifyDate"] = favorite.NotifyDate,
            ["notifyAtChangePrice"] = favorite.NotifyAtChangePrice,
            ["notifychangePriceGreater"] = favorite.NotifychangePriceGreater,
            ["createDate"] = favorite.Added.UtcDateTime
        };

        /// <summary>The advert (the app's CarModel) with the user's favourite record on it.</summary>
        public static JsonNode WithFavorite(JsonNode advert, FavoriteAdvert favorite, User user, Store store)
        {
            var copy = advert.DeepClone();
            copy["favoriteId"] = favorite.Id;
            copy["favorite"] = Model(favorite, user, store);
            return copy;
        }

        /// <summary>The advert as a list shows it to the user: with the favourite record when it is one.</summary>
        public static JsonNode Marked(JsonNode advert, User user, Store store)
        {
            var favorite = user == null ? null : store.FindFavorite(user, (int)advert["id"]);
            return favorite == null ? advert : WithFavorite(advert, favorite, user, store);
        }

        private static IResult AddFavorite(JsonObject body, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            var favorite = store.AddFavorite(current, (int?)body["advertId"] ?? 0);
            return favorite == null
                ? Replies.Refused("Объявление не найдено")
                : Replies.Ok(Model(favorite, current, store));
        }

        private static IResult DeleteFavorite(JsonObject body, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            store.RemoveFavorites(current, Named(body));
            return Replies.Ok();
        }

        /// <summary>
        /// Removes the records listed, or, given a query, every favourite its filter matches.
        /// </summary>
        private static IResult DeleteFavorites(JsonObject body, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            if (body["deletedFavorites"] is JsonArray listed)
            {
                var named = listed.Select(item => Named(item.AsObject())).ToList();
                store.RemoveFavorites(current, f => named.Any(n => n(f)));
            }
            else
            {
                var filter = body["queryDto"]?["filter"] as JsonObject;
                store.RemoveFavorites(current, f => Matches(filter, f));
            }

            return Replies.Ok();
        }

        /// <summary>
        /// A page of the user's favourites that the filter matches, newest added first, as adverts
        /// with their forecast (as the search's) and favourite record, and how many match in all.
        /// </summary>
        private static IResult GetFavorites(JsonObject body, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            var filter = body["filter"] as JsonObject;
            var found = store.FavoritesOf(current)
                .Where(f => Matches(filter, f))
                // Asked for the ones that can go to the garage: not those whose advert is there.
                .Where(f => (bool?)filter?["canAddInGarage"] != true || current.GarageCars.All(c => c.AdvertCarId != f.AdvertId))
                .Select(f => (favorite: f, advert: store.FindAnyAdvert(f.AdvertId)))
                .Where(pair => pair.advert != null)
                .OrderByDescending(pair => pair.favorite.Added)
                .ThenByDescending(pair => pair.favorite.Id)
                .ToList();

            return Results.Json(new
            {
                totalCount = found.Count,
                items = found
                    .Skip((int?)body["skip"] ?? 0)
                    .Take((int?)body["take"] ?? found.Count)
                    .Select(pair => WithFavorite(store.Forecast(pair.advert), pair.favorite, current, store))
            });
        }

        private static IResult SetFavoriteStatus(JsonObject body, Store store, HttpContext context) =>
            Change(body, store, context, favorite => favorite.Status = (int?)body["status"]);

        /// <summary>The status and what goes with it, as the status page posts them (FavoriteEditDto).</summary>
        private static IResult FavoriteStatusHandle(JsonObject body, Store store, HttpContext context) =>
            Change(body, store, context, favorite =>
            {
                favorite.Status = (int?)body["status"];
                favorite.StatusType = (int?)body["statusType"] ?? 0;
                favorite.Comment = (string)body["comment"] ?? favorite.Comment;
                favorite.ReasonRejection = (string)body["reasonRejection"];
                favorite.RedemptionPrice = (int?)body["redemptionPrice"];
                favorite.NotifyAtDate = (bool?)body["notifyAtDate"] ?? false;
                favorite.NotifyDate = (DateTime?)body["notifyDate"];
                favorite.NotifyAtChangePrice = (bool?)body["notifyAtChangePrice"] ?? false;
                favorite.NotifychangePriceGreater = (int?)body["notifychangePriceGreater"];
            });

        private static IResult SetFavoriteNote(JsonObject body, Store store, HttpContext context) =>
            Change(body, store, context, favorite => favorite.Comment = (string)body["comment"]);

        /// <summary>Changes the user's favourite of the posted advert; refused when it isn't one.</summary>
        private static IResult Change(JsonObject body, Store store, HttpContext context, Action<FavoriteAdvert> change)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            var favorite = store.FindFavorite(current, (int?)body["advertId"] ?? 0);
            if (favorite == null)
            {
                return Replies.Refused("Объявления нет в избранном");
            }

            change(favorite);

            return Replies.Ok();
        }

        /// <summary>The favourite a DeleteFavoriteRequest names: by its record's id, or else its advert's.</summary>
        private static Func<FavoriteAdvert, bool> Named(JsonObject request)
        {
            var id = (int?)request["id"] ?? 0;
            var advertId = (int?)request["advertId"];
            return f => id > 0 ? f.Id == id : f.AdvertId == advertId;
        }

        /// <summary>
        /// The app's FavoriteFilter: the statuses chosen (none chosen: all) and the period added in.
        /// </summary>
        private static bool Matches(JsonObject filter, FavoriteAdvert favorite)
        {
            var statuses = (filter?["statuses"] as JsonArray)?.Select(s => (int)s).ToArray();
            var from = (DateTime?)filter?["dateFrom"];
            var to = (DateTime?)filter?["dateTo"];
            return (statuses == null || statuses.Length == 0 || statuses.Contains(favorite.Status ?? 0))
                && (from == null || favorite.Added.UtcDateTime >= from)
                && (to == null || favorite.Added.UtcDateTime <= to);
        }
    }
}
