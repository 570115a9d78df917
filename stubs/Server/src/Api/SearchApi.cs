// Stand-in for the marketplace backend's /Search controller (the app's ISearchApi): the seed
// adverts that the user's search matches (its enabled saved filters, else its current filter;
// FilterApi.Find), a page at a time in the order and period the request asks, those newer than the
// newest the app holds, the adverts the user hid (kept until the user shows them again), the
// filters the user saves, the adverts of a seller's phone, the user's ratings of the Search tab and
// its card size.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server
{
    public partial class User
    {
        /// <summary>The user's rights (the app lets only a user with "search" open the filter).</summary>
        public string[] Rights { get; set; } = Array.Empty<string>();

        /// <summary>The app's quick-filter flow (its chips apply the filter) is on for the user.</summary>
        public bool FilterEntryPointTest { get; set; }

        /// <summary>The user's table settings (the app's TableUserModel: the search's sort, period, ...).</summary>
        public JsonObject TableSettings { get; set; }

        /// <summary>The ids of the adverts the user hid from the search.</summary>
        public List<int> HiddenAdverts { get; } = new List<int>();

        /// <summary>The user's ratings of the Search tab (the app's ReviewDto: rate and comment).</summary>
        public List<JsonObject> SearchReviews { get; } = new List<JsonObject>();
    }
}

namespace Server.Api
{
    public static class SearchApi
    {
        // The app's SearchSortType numbers.
        private const int PriceAsc = 1;
        private const int PriceDesc = 2;
        private const int YearNewer = 3;
        private const int YearOlder = 4;
        private const int MileageMin = 5;
        private const int TimeOld = 9;
        private const int MileageMax = 10;

        public static void Map(IEndpointRouteBuilder app)
        {
            var user = app.MapGroup("/Search").RequireAuthorization();

            user.MapGet("/GetCarsV2", GetCars);
            user.MapGet("/NewCarsV2", NewCars);
            // An advert check by the seller's phone: the adverts whose seller has that number (kept in
            // the user's checks); a number that is no phone is refused.
            user.MapGet("/GetPhoneAdverts", (string number, Store store, HttpContext context) =>
            {
                if (!Store.IsValidPhone(number))
                {
                    return Replies.Refused("Неверный номер телефона");
                }

                var found = store.Adverts.Where(advert => Store.NormalizePhone((string)store.AdvertDetails((int)advert["id"])?["phone"]
                    ?? (string)advert["sellerPhone"]) == Store.NormalizePhone(number)).ToList();
                if (found.Count > 0)
                {
                    store.AddAdvertCheck(store.CurrentUser(context), 1, number, $"Продавец: {(string)found[0]["sellerName"]}, объявлений: {found.Count}");
                }

                return Results.Json(found);
            });
            user.MapGet("/GetBlockedCars", (Store store, HttpContext context) => Results.Json(store.LockedPrePublishOf(store.CurrentUser(context))));
            user.MapPost("/SaveFilter", SaveFilter);
            user.MapPost("/DeleteFilter", (JsonObject body, Store store, HttpContext context) =>
                FilterApi.DeleteFilters(new[] { (int)body["id"] }, store, context));
            user.MapPost("/AddCarIgnore", (JsonObject body, Store store, HttpContext context) => Hide(body, true, store, context));
            user.MapPost("/ReestablishAdvert", (JsonObject body, Store store, HttpContext context) => Hide(body, false, store, context));
            user.MapPost("/GetHiddenAdverts", GetHiddenAdverts);
            user.MapPost("/SaveSearchReview", (JsonObject review, Store store, HttpContext context) =>
            {
                var current = store.CurrentUser(context);
                current.SearchReviews.Add(review);
                store.Console.WriteLine($"[review] user {current.Id} rated the search {(int?)review["rate"]}: {(string)review["comment"]}");
                return Replies.Ok();
            });
            // The search's card size (the app's ViewFeedRequest), kept on the user's table settings.
            user.MapPost("/SetViewFeed", (JsonObject body, Store store, HttpContext context) =>
            {
                var current = store.CurrentUser(context);
                current.TableSettings ??= AccountApi.DefaultTableSettings();
                current.TableSettings["viewSearchFeed"] = (int?)body["viewFeed"];
                return Replies.Ok();
            });
            MapAdvert(user);
        }

        /// <summary>
        /// Keeps the filter (the app's FilterModelDto) and answers its id, name and how many seed
        /// adverts it matches (the app's FilterCommonInfoModel).
        /// </summary>
        private static IResult SaveFilter(JsonObject filter, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            store.SaveFilter(current, filter);
            return Results.Json(new
            {
                success = true,
                id = (int)filter["id"],
                data = new { filterName = (string)filter["filterName"], actualCount = FilterApi.Find(filter, store, current).Length }
            });
        }

        private static DateTimeOffset Published(JsonNode advert) => DateTimeOffset.Parse((string)advert["publishDate"]);

        /// <summary>
        /// What the user's search shows: the adverts its enabled saved filters match, or with none
        /// enabled those its current filter matches (all before it saved one), less the hidden ones.
        /// </summary>
        private static List<JsonNode> Searched(User user, Store store)
        {
            var filters = store.FiltersOf(user);
            var enabled = filters.Where(f => !((bool?)f["isCurrent"] ?? false) && ((bool?)f["isEnabled"] ?? false)).ToList();
            var shown = enabled.Count > 0 ? enabled : filters.Where(f => (bool?)f["isCurrent"] ?? false).ToList();
            return store.Adverts.Concat(store.PrePublishOf(user))
                .Where(item => shown.Count == 0 || shown.Any(f => FilterApi.Matches(f, item, store)))
                .Where(item => !user.HiddenAdverts.Contains((int)item["id"]))
                .ToList();
        }

        /// <summary>
        /// With no sort the newest come first; with no period every advert counts. Skip is the id of
        /// the last advert the app holds (the next page starts after it). The calling connection is
        /// told the search's progress before the reply.
        /// </summary>
        private static async System.Threading.Tasks.Task<IResult> GetCars(int take, int? skip, int? sort, int? period, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            var since = PeriodStart(period);
            IEnumerable<JsonNode> adverts = Searched(current, store)
                .Where(item => since == null || Published(item) >= since);
            adverts = sort switch
            {
                PriceAsc => adverts.OrderBy(item => (int)item["price"]),
                PriceDesc => adverts.OrderByDescending(item => (int)item["price"]),
                YearNewer => adverts.OrderByDescending(item => (int)item["year"]),
                YearOlder => adverts.OrderBy(item => (int)item["year"]),
                MileageMin => adverts.OrderBy(item => (int)item["mileage"]),
                MileageMax => adverts.OrderByDescending(item => (int)item["mileage"]),
                TimeOld => adverts.OrderBy(item => Published(item)),
                _ => adverts.OrderByDescending(item => Published(item))
            };
            var found = adverts.ToList();
            await NotifyHub.SearchProgress(context, (0, "Ищем объявления"),
                (50, $"Проверяем объявлений: {store.Adverts.Count}"), (100, $"Подходят вашему поиску: {found.Count}"));

            return Results.Json(new
            {
                advertCars = found.SkipWhile(item => skip != null && (int)item["id"] != skip).Skip(skip == null ? 0 : 1).Take(take)
                    .Select(item => FavoriteApi.Marked(store.Forecast(item), store.CurrentUser(context), store)),
                actualCount = found.Count
            });
        }

        /// <summary>
        /// The adverts of the user's search published after the one the app holds as its newest
        /// (minId), oldest first; none when the app names no advert it holds.
        /// </summary>
        private static IResult NewCars(int minId, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            var newest = store.Adverts.FirstOrDefault(item => (int)item["id"] == minId);
            return Results.Json(new
            {
                advertCars = newest == null
                    ? new List<JsonNode>()
                    : Searched(current, store).Where(item => Published(item) > Published(newest)).OrderBy(item => Published(item)).Select(store.Forecast).ToList(),
                autotekaFeedUpdates = Array.Empty<object>()
            });
        }

        /// <summary>
        /// Hides the advert (the app's AddCarIgnoreRequest) from the user's search, or shows it again.
        /// </summary>
        private static IResult Hide(JsonObject body, bool hide, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            var id = (int?)body["id"];
            if (current == null)
            {
                return Results.Unauthorized();
            }

            if (store.Adverts.All(item => (int)item["id"] != id))
            {
                return Replies.Refused("Объявление не найдено");
            }

            current.HiddenAdverts.Remove(id.Value);
            if (hide)
            {
                current.HiddenAdverts.Add(id.Value);
            }

            return Replies.Ok();
        }

        /// <summary>
        /// The adverts the user hid, last hidden first, a page at a time (the app's
        /// GetHiddenAdvertsRequest: skip and take).
        /// </summary>
        private static IResult GetHiddenAdverts(JsonObject body, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            var hidden = Enumerable.Reverse(current.HiddenAdverts)
                .Select(id => store.Adverts.First(item => (int)item["id"] == id))
                .ToList();
            return Results.Json(new
            {
                totalCount = hidden.Count,
                items = hidden.Skip((int?)body["skip"] ?? 0).Take((int?)body["take"] ?? hidden.Count)
            });
        }

        /// <summary>
        /// The start of the app's SearchPeriodType (HalfYear, Today, ThreeDays, Week, Month,
        /// ThreeMonths) counted back from now.
        /// </summary>
        private static DateTimeOffset? PeriodStart(int? period)
        {
            var now = DateTimeOffset.UtcNow;
            return period switch
            {
                0 => now.AddMonths(-6),
                1 => now.Date,
                2 => now.AddDays(-3),
                3 => now.AddDays(-7),
                4 => now.AddMonths(-1),
                5 => now.AddMonths(-3),
                _ => null
            };
        }

        /// <summary>
        /// An advert's page: the advert, its details (the seed's advertDetails: seller's phone,
        /// description, photos, pre-check; the evaluation counted from the prices of the adverts of its
        /// model), its photos, its doubles (adverts of the same model and year), the seller's phone
        /// (each call kept), chat and profile.
        /// </summary>
        private static void MapAdvert(RouteGroupBuilder user)
        {
            user.MapGet("/GetCar", (int id, Store store, HttpContext context) => store.FindAdvert(id) is { } advert
                ? Results.Json(WithFavorite(advert, store, context))
                : Replies.Refused("Объявление не найдено"));
            user.MapGet("/GetCarDetail", GetCarDetail);
            user.MapGet("/GetAdvertImages", (long id, Store store) => Results.Json(store.AdvertImages((int)id)));
            user.MapGet("/GetDoubles", (long id, Store store, HttpContext context) => Results.Json(store.FindAdvert((int)id) is { } advert
                ? store.Adverts.Where(item => (int)item["id"] != id && (int)item["modelId"] == (int)advert["modelId"] && (int)item["year"] == (int)advert["year"])
                    .Select(item => WithFavorite(item, store, context))
                : Enumerable.Empty<JsonNode>()));
            user.MapPost("/AdvertUserCall", AdvertUserCall);
            user.MapGet("/GetSellerChatDeeplink", (long id, Store store) => store.FindAdvert((int)id) == null
                ? Replies.Refused("Объявление не найдено")
                : Results.Json(new { chatDeeplink = $"https://adverts.example/chat/{id}" }));
            user.MapGet("/GetSellerProfileUrl", (long id, Store store) => store.FindAdvert((int)id) == null
                ? Replies.Refused("Объявление не найдено")
                : Results.Text($"https://adverts.example/seller/{id}"));
        }

        /// <summary>The advert with the user's favourite record on it, when it is one.</summary>
        private static JsonNode WithFavorite(JsonNode advert, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            var favorite = current == null ? null : store.FindFavorite(current, (int)advert["id"]);
            return favorite == null ? advert : FavoriteApi.WithFavorite(advert, favorite, current, store);
        }

        /// <summary>
        /// The advert's details (the app's CarDetailResponse): its brand, model and generation by
        /// name, and its body, engine, drive, transmission and colour by the seed dictionaries' names;
        /// the seed's description and pre-check of it, the user's favourite record, and the
        /// evaluation: the mean and range of the prices the adverts of its model are offered at, when there
        /// are two or more, and how far its own price is from that mean.
        /// </summary>
        private static IResult GetCarDetail(int id, Store store, HttpContext context)
        {
            var advert = store.FindAnyAdvert(id);
            if (advert == null)
            {
                return Replies.Refused("Объявление не найдено");
            }

            string Named(JsonArray list, JsonNode value) =>
                (string)list.FirstOrDefault(item => (int)item["id"] == (int?)value)?["name"];
            string Dictionary(string key, string field) =>
                Named(store.Dictionaries.First(item => (string)item["key"] == key)["data"].AsArray(), advert[field]);
            var details = store.AdvertDetails(id);
            var precheck = details?["precheck"];
            var (imv, min, max) = store.Evaluation(advert);
            return Results.Json(new
            {
                name = (string)advert["name"],
                mark = Named(store.Marks, advert["markId"]),
                model = Named(store.Models, advert["modelId"]),
                generation = Named(store.Generations, advert["generationId"]),
                year = (int)advert["year"],
                mileage = (int)advert["mileage"],
                price = (int)advert["price"],
                ownersCount = advert["ownersCount"]?.ToString(),
                bodyTypeName = Dictionary("BodyTypes", "bodyType"),
                engineName = Dictionary("Engines", "engine"),
                driveName = Dictionary("Drives", "drive"),
                transmission = (int)advert["transmission"],
                transmissionName = Dictionary("Transmissions", "transmission"),
                color = Dictionary("BodyColors", "color"),
                volume = (double)advert["volume"],
                settlement = (string)advert["settlement"],
                sellerType = (int)advert["sellerType"],
                externSource = (int)advert["externSource"],
                contactTypes = advert["contactTypes"],
                description = (string)details?["description"],
                address = (string)details?["address"],
                hasSellerProfileUrl = true,
                favorite = WithFavorite(advert, store, context)["favorite"],
                imvPrice = imv,
                imvMinPrice = min,
                imvMaxPrice = max,
                diff = (int)advert["price"] - imv,
                autotekaCheckColorResult = (int?)precheck?["color"],
                feed = precheck == null ? null : new
                {
                    id,
                    createDate = (string)advert["publishDate"],
                    updateDate = (string)advert["publishDate"],
                    items = precheck["items"]
                },
                delayInfo = new { isDelayed = (bool?)advert["isDelayed"] ?? false, delayUntil = (string)advert["delayUntil"] }
            });
        }

        /// <summary>
        /// The seller's phone for a call from the app (the app's AdvertUserCallResponse), kept as the
        /// user's call; an advert before publication only for a user whose service shows it.
        /// </summary>
        private static IResult AdvertUserCall(JsonObject body, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            var id = (int?)body["id"] ?? 0;
            var advert = store.FindAnyAdvert(id);
            if (advert == null || ((bool?)advert["isDelayed"] == true && !store.PrePublishOf(current).Contains(advert)))
            {
                return Replies.Refused(advert == null ? "Объявление не найдено" : "Подключите услугу «Авито до публикации»");
            }

            store.Console.WriteLine($"[contact] user {current.Id} gets the seller's phone of advert {id}");
            var phone = (string)store.AdvertDetails(id)?["phone"] ?? (string)advert["sellerPhone"];
            if (phone == null)
            {
                return Replies.Ok(new { phone });
            }

            return Replies.Ok(new { phone, advertUserCallId = store.AddAdvertCall(current, id, phone) });
        }
    }
}

namespace Server
{
    public partial class User
    {
        /// <summary>The sellers' phones the user asked for to call, as advert id and phone.</summary>
        public List<(int AdvertId, string Phone)> AdvertCalls { get; } = new List<(int, string)>();
    }

    public partial class Store
    {
        /// <summary>What seed.json's advertDetails holds of the advert (seller's phone, description, photos, pre-check).</summary>
        public JsonNode AdvertDetails(int advertId) => Seed["advertDetails"]?[advertId.ToString()];

        /// <summary>The advert's photos as the app's GalleryImageModel.</summary>
        public JsonNode[] AdvertImages(int advertId) => (AdvertDetails(advertId)?["images"] as JsonArray)?
            .Select(url => (JsonNode)new JsonObject { ["url"] = (string)url, ["title"] = (string)FindAdvert(advertId)["name"] })
            .ToArray() ?? Array.Empty<JsonNode>();

        /// <summary>
        /// The advert's evaluation: the mean and range of the prices the adverts of its model are
        /// offered at, when there are two or more.
        /// </summary>
        public (int? Mean, int? Min, int? Max) Evaluation(JsonNode advert)
        {
            var prices = Adverts.Where(item => (int)item["modelId"] == (int)advert["modelId"]).Select(item => (int)item["price"]).ToList();
            return prices.Count > 1 ? ((int)prices.Average(), prices.Min(), prices.Max()) : (null, null, null);
        }

        /// <summary>
        /// A copy of the advert with how far its price is from its evaluation, as a list's card shows
        /// it (the app's CarModel: diff and its roubles and percent); as it is without an evaluation.
        /// </summary>
        public JsonNode Forecast(JsonNode advert)
        {
            if (Evaluation(advert).Mean is not int mean)
            {
                return advert;
            }

            var copy = advert.DeepClone();
            var diff = (int)advert["price"] - mean;
            copy["diff"] = diff;
            copy["diffLiteral"] = "₽";
            copy["diffRouble"] = Math.Abs(diff);
            copy["diffRoubleLiteral"] = "₽";
            copy["diffPercent"] = (int)Math.Round(Math.Abs(diff) * 100.0 / mean);
            copy["diffPercentLiteral"] = "%";
            return copy;
        }

        /// <summary>Keeps the user's call to the advert's seller; the call's number.</summary>
        public int AddAdvertCall(User user, int advertId, string phone)
        {
            lock (_gate)
            {
                user.AdvertCalls.Add((advertId, phone));
                return user.AdvertCalls.Count;
            }
        }
    }
}
