// Stand-in for the marketplace backend's /Garage controller (the app's IGarageApi): each user's
// garage ("my cars") in memory: cars added by hand, from a link to an advert, from favourites or
// from a checked car's report, their purchase, sale, comment and main data, their costs by category,
// and the totals (money in cars on sale, profit, costs, cars sold) that the server computes from them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server
{
    public partial class User
    {
        public List<GarageCar> GarageCars { get; } = new List<GarageCar>();
        /// <summary>
        /// Set by the first car added; stays set when the cars are deleted.
        /// </summary>
        public bool GarageCarAdded { get; set; }
    }

    /// <summary>
    /// A car in a user's garage, with the fields the app's create and update calls send.
    /// </summary>
    public class GarageCar
    {
        public int Id { get; set; }
        public int? AdvertCarId { get; set; }
        public string Name { get; set; }
        public int? MarkId { get; set; }
        public int? ModelId { get; set; }
        public int? GenerationId { get; set; }
        public int? Year { get; set; }
        public int? Transmission { get; set; }
        public decimal? Volume { get; set; }
        public int? Engine { get; set; }
        public int? Power { get; set; }
        public int? BodyType { get; set; }
        public int? Mileage { get; set; }
        public string Comment { get; set; }
        public DateTimeOffset CreateDate { get; set; }
        public DateTimeOffset? PurchaseDate { get; set; }
        public int? PurchasePrice { get; set; }
        public int? EstimatedSalePrice { get; set; }
        public string SellerName { get; set; }
        public string SellerPhone { get; set; }
        public DateTimeOffset? SaleDate { get; set; }
        public int? SalePrice { get; set; }
        public string BuyerName { get; set; }
        public string BuyerPhone { get; set; }
        public List<GarageCost> Costs { get; } = new List<GarageCost>();

        public bool IsSold => SaleDate.HasValue;
        public int TotalCost => Costs.Sum(c => c.Amount);
        /// <summary>
        /// Sale price less purchase price and costs, once sold with a price.
        /// </summary>
        public int? Profit => IsSold && SalePrice.HasValue ? SalePrice - (PurchasePrice ?? 0) - TotalCost : null;
        public int? EstimatedProfit => EstimatedSalePrice.HasValue ? EstimatedSalePrice - (PurchasePrice ?? 0) - TotalCost : null;
        public int DaysOnSale(DateTimeOffset now) => (int)((SaleDate ?? now) - (PurchaseDate ?? CreateDate)).TotalDays;
    }

    public class GarageCost
    {
        public int Id { get; set; }
        public int CategoryId { get; set; }
        public int Amount { get; set; }
        public string Label { get; set; }
        public DateTimeOffset Date { get; set; }
    }

    public partial class Store
    {
        /// <summary>
        /// The cost categories (ids as the app's GarageCarDefaultCostCategories); a cost sent
        /// without one goes to the category of its label, else to the last.
        /// </summary>
        public static readonly (int Id, string Label)[] CostCategories =
            { (1, "Мойка"), (2, "Техремонт"), (3, "Кузов"), (4, "Реклама"), (5, "Прочее") };

        private int _lastGarageId;

        public int NextGarageId()
        {
            lock (_gate)
            {
                return ++_lastGarageId;
            }
        }

        public GarageCar AddGarageCar(User user, GarageCar car)
        {
            lock (_gate)
            {
                car.Id = ++_lastGarageId;
                car.CreateDate = DateTimeOffset.UtcNow;
                user.GarageCars.Add(car);
                user.GarageCarAdded = true;
            }

            Console.WriteLine($"[garage] user {user.Id} added car {car.Id} \"{car.Name}\"");
            return car;
        }

        public void RemoveGarageCar(User user, GarageCar car)
        {
            lock (_gate)
            {
                user.GarageCars.Remove(car);
            }
        }

        public GarageCar FindGarageCar(User user, int id)
        {
            lock (_gate)
            {
                return user.GarageCars.FirstOrDefault(c => c.Id == id);
            }
        }

        public (GarageCar Car, GarageCost Cost) FindGarageCost(User user, int costId)
        {
            lock (_gate)
            {
                return user.GarageCars.SelectMany(car => car.Costs.Select(cost => (car, cost)))
                    .FirstOrDefault(pair => pair.cost.Id == costId);
            }
        }

        /// <summary>
        /// The brand and model names of the ids, e.g. "LADA (ВАЗ) Vesta".
        /// </summary>
        public string CarName(int? markId, int? modelId) =>
            string.Join(" ", new[] { Marks, Models }.Zip(new[] { markId, modelId },
                    (list, id) => (string)list.FirstOrDefault(item => (int?)item["id"] == id)?["name"])
                .Where(name => name != null));

        /// <summary>
        /// The name of an id in one of the seed dictionaries (e.g. "Transmissions").
        /// </summary>
        public string DictionaryName(string key, int? id) =>
            (string)Dictionaries.FirstOrDefault(d => (string)d["key"] == key)?["data"]?.AsArray()
                .FirstOrDefault(item => (int?)item["id"] == id)?["name"];

        /// <summary>
        /// The seed advert a link names: one whose id is a number in the link's path (none for any
        /// other link).
        /// </summary>
        public JsonNode AdvertOfLink(string url)
        {
            var ids = Uri.TryCreate(url?.Trim(), UriKind.Absolute, out var uri)
                ? Regex.Matches(uri.AbsolutePath, @"\d+").Select(m => m.Value).ToList()
                : new List<string>();
            return Adverts.FirstOrDefault(a => ids.Contains(((int)a["id"]).ToString()));
        }

        /// <summary>
        /// A garage car made from an advert's data.
        /// </summary>
        public static GarageCar CarFromAdvert(JsonNode advert) => new GarageCar
        {
            AdvertCarId = (int)advert["id"],
            Name = (string)advert["name"],
            MarkId = (int?)advert["markId"],
            ModelId = (int?)advert["modelId"],
            GenerationId = (int?)advert["generationId"],
            Year = (int?)advert["year"],
            Transmission = (int?)advert["transmission"],
            Volume = (decimal?)advert["volume"],
            Engine = (int?)advert["engine"],
            BodyType = (int?)advert["bodyType"],
            Mileage = (int?)advert["mileage"]
        };
    }
}

namespace Server.Api
{
    public static class GarageApi
    {
        public class FilterQuery { public GarageFilterBody Filter { get; set; } public int? Take { get; set; } public int? Skip { get; set; } }
        public class GarageFilterBody { public bool IsSold { get; set; } }
        public class CustomBody { public int? MarkId { get; set; } public int? ModelId { get; set; } public int? GenerationId { get; set; } public int? Year { get; set; } public int? Transmission { get; set; } public decimal? Volume { get; set; } public int? Engine { get; set; } public int? Power { get; set; } public int? BodyType { get; set; } public int? Mileage { get; set; } }
        public class MainInfoBody : CustomBody { public int Id { get; set; } }
        public class UrlBody { public string Url { get; set; } }
        public class FavoritesBody { public int[] FavoriteIds { get; set; } }
        public class CheckBody { public int CheckId { get; set; } }
        public class PurchaseBody { public int Id { get; set; } public DateTimeOffset? PurchaseDate { get; set; } public int? PurchasePrice { get; set; } public int? EstimatedSalePrice { get; set; } public string SellerName { get; set; } public string SellerPhone { get; set; } }
        public class SaleBody { public int Id { get; set; } public DateTimeOffset? SaleDate { get; set; } public int? SalePrice { get; set; } public string BuyerName { get; set; } public string BuyerPhone { get; set; } }
        public class CommentBody { public int Id { get; set; } public string Comment { get; set; } }
        public class AddCostBody { public int CarId { get; set; } public int? CategoryId { get; set; } public int Amount { get; set; } public string Label { get; set; } }
        public class UpdateCostBody { public int CostId { get; set; } public int? Amount { get; set; } public int? CategoryId { get; set; } public string Label { get; set; } }

        public static void Map(IEndpointRouteBuilder app)
        {
            var g = app.MapGroup("/Garage").RequireAuthorization();

            g.MapGet("/GetById/{id}", (int id, Store store, HttpContext context) =>
                WithCar(store, context, id, (user, car) => Results.Json(CarDto(car, store))));
            g.MapPost("/GetAll", GetAll);
            g.MapGet("/GetFinancialInformation", GetFinancialInformation);
            g.MapPost("/CreateFromCustom", (CustomBody body, Store store, HttpContext context) =>
                WithUser(store, context, user => body.MarkId == null
                    ? Replies.Refused("Выберите марку")
                    : Results.Json(new { id = store.AddGarageCar(user, SetMainInfo(new GarageCar(), body, store)).Id })));
            g.MapPost("/CreateFromUrl", CreateFromUrl);
            g.MapPost("/CreateFromCheck", (CheckBody body, Store store, HttpContext context) =>
                WithUser(store, context, user => store.FindCheck(user, body.CheckId) is { Car: { } car } check
                    ? Results.Json(new { id = (check.GarageCar = store.AddGarageCar(user, store.CarFromCheck(car))).Id })
                    : Replies.Refused("Отчет не найден")));
            g.MapPost("/CreateFromFavorites", (FavoritesBody body, Store store, HttpContext context) =>
                WithUser(store, context, user => Results.Json(store.FavoritesOf(user)
                    .Where(f => body.FavoriteIds?.Contains(f.Id) == true && store.FindAdvert(f.AdvertId) != null)
                    .Select(f => new { garageCarId = store.AddGarageCar(user, Store.CarFromAdvert(store.FindAdvert(f.AdvertId))).Id, favoriteId = f.Id })
                    .ToList())));
            g.MapPost("/UpdatePurchaseData", (PurchaseBody body, Store store, HttpContext context) =>
                WithCar(store, context, body.Id, (user, car) =>
                {
                    (car.PurchaseDate, car.PurchasePrice, car.EstimatedSalePrice, car.SellerName, car.SellerPhone) =
                        (body.PurchaseDate, body.PurchasePrice, body.EstimatedSalePrice, body.SellerName, body.SellerPhone);
                    return Results.Ok();
                }));
            g.MapPost("/UpdateSaleData", (SaleBody body, Store store, HttpContext context) =>
                WithCar(store, context, body.Id, (user, car) =>
                {
                    (car.SaleDate, car.SalePrice, car.BuyerName, car.BuyerPhone) =
                        (body.SaleDate, body.SalePrice, body.BuyerName, body.BuyerPhone);
                    store.Console.WriteLine($"[garage] car {car.Id} sale: {car.SaleDate:yyyy-MM-dd} for {car.SalePrice}");
                    return Results.Ok();
                }));
            g.MapPost("/UpdateComment", (CommentBody body, Store store, HttpContext context) =>
                WithCar(store, context, body.Id, (user, car) =>
                {
                    car.Comment = body.Comment;
                    return Results.Ok();
                }));
            g.MapPost("/UpdateMainInfo", (MainInfoBody body, Store store, HttpContext context) =>
                WithCar(store, context, body.Id, (user, car) =>
                {
                    if (body.MarkId == null)
                    {
                        return Replies.Refused("Выберите марку");
                    }

                    SetMainInfo(car, body, store);
                    return Results.Ok();
                }));
            g.MapDelete("/Delete/{id}", (int id, Store store, HttpContext context) =>
                WithCar(store, context, id, (user, car) =>
                {
                    store.RemoveGarageCar(user, car);
                    store.Console.WriteLine($"[garage] user {user.Id} deleted car {car.Id}");
                    return Results.Ok();
                }));
            g.MapPost("/AddCost", (AddCostBody body, Store store, HttpContext context) =>
                WithCar(store, context, body.CarId, (user, car) =>
                {
                    var cost = new GarageCost
                    {
                        Id = store.NextGarageId(),
                        CategoryId = body.CategoryId ?? Store.CostCategories
                            .FirstOrDefault(c => string.Equals(c.Label, body.Label?.Trim(), StringComparison.OrdinalIgnoreCase),
                                Store.CostCategories.Last()).Id,
                        Amount = body.Amount,
                        Label = string.IsNullOrWhiteSpace(body.Label) ? null : body.Label,
                        Date = DateTimeOffset.UtcNow
                    };
                    car.Costs.Add(cost);
                    return Results.Json(CostDto(cost));
                }));
            g.MapPost("/UpdateCost", (UpdateCostBody body, Store store, HttpContext context) =>
                WithUser(store, context, user =>
                {
                    var (car, cost) = store.FindGarageCost(user, body.CostId);
                    if (cost == null)
                    {
                        return Results.NotFound();
                    }

                    cost.Amount = body.Amount ?? cost.Amount;
                    cost.CategoryId = body.CategoryId ?? cost.CategoryId;
                    cost.Label = body.Label ?? cost.Label;
                    return Results.Ok();
                }));
            g.MapDelete("/DeleteCost", (int costId, Store store, HttpContext context) =>
                WithUser(store, context, user =>
                {
                    var (car, cost) = store.FindGarageCost(user, costId);
                    return cost != null && car.Costs.Remove(cost) ? Results.Ok() : Results.NotFound();
                }));
            g.MapGet("/GetCostHistory", (int carId, int? categoryId, Store store, HttpContext context) =>
                WithCar(store, context, carId, (user, car) => Results.Json(car.Costs
                    .Where(c => categoryId == null || c.CategoryId == categoryId)
                    .OrderByDescending(c => c.Date)
                    .Select(CostDto))));
        }

        internal static IResult WithUser(Store store, HttpContext context, Func<User, IResult> action)
        {
            var user = store.CurrentUser(context);
            return user == null ? Results.Unauthorized() : action(user);
        }

        /// <summary>
        /// Runs the action on the signed-in user's car of that id; another user's car is not found.
        /// </summary>
        internal static IResult WithCar(Store store, HttpContext context, int id, Func<User, GarageCar, IResult> action) =>
            WithUser(store, context, user =>
            {
                var car = store.FindGarageCar(user, id);
                return car == null ? Replies.Refused("Автомобиль не найден") : action(user, car);
            });

        private static GarageCar SetMainInfo(GarageCar car, CustomBody body, Store store)
        {
            (car.MarkId, car.ModelId, car.GenerationId, car.Year, car.Transmission, car.Volume, car.Engine, car.Power, car.BodyType, car.Mileage) =
                (body.MarkId, body.ModelId, body.GenerationId, body.Year, body.Transmission, body.Volume, body.Engine, body.Power, body.BodyType, body.Mileage);
            car.Name = store.CarName(body.MarkId, body.ModelId);
            return car;
        }

        /// <summary>
        /// The user's cars on sale or sold (newest first, paged), with the counts of both.
        /// </summary>
        private static IResult GetAll(FilterQuery body, Store store, HttpContext context) =>
            WithUser(store, context, user =>
            {
                var cars = user.GarageCars.ToList();
                var isSold = body.Filter?.IsSold ?? false;
                var now = DateTimeOffset.UtcNow;
                var items = cars.Where(c => c.IsSold == isSold).OrderByDescending(c => c.CreateDate).ToList();
                return Results.Json(new
                {
                    totalCount = items.Count,
                    items = items.Skip(body.Skip ?? 0).Take(body.Take ?? items.Count).Select(c => new
                    {
                        id = c.Id,
                        name = c.Name,
                        daysOnSale = c.DaysOnSale(now),
                        purchasePrice = c.PurchasePrice,
                        salePrice = c.SalePrice,
                        totalCost = c.TotalCost,
                        profitAmount = c.IsSold ? c.Profit : c.EstimatedProfit,
                        createDate = c.CreateDate,
                        year = c.Year
                    }),
                    totalOnSale = cars.Count(c => !c.IsSold),
                    totalSold = cars.Count(c => c.IsSold),
                    messageTitle = cars.Count == 0 ? "Пока аналитики нет" : null,
                    messageBody = cars.Count == 0 ? "Добавьте первый автомобиль, чтобы мы показали вашу прибыль, расходы и деньги в обороте" : null,
                    carAddedAtLeastOnce = user.GarageCarAdded
                });
            });

        /// <summary>
        /// Over the period: profit of the cars sold in it, costs dated in it and the count sold,
        /// with their change against the period of the same length before (none when nothing was
        /// sold or spent then); frozen funds are the purchase prices and costs of the cars still on
        /// sale.
        /// </summary>
        private static IResult GetFinancialInformation(DateTimeOffset startedOn, DateTimeOffset endedOn, Store store, HttpContext context) =>
            WithUser(store, context, user =>
            {
                var cars = user.GarageCars.ToList();
                var length = endedOn - startedOn;
                (int Profit, int Cost, int Sold) Totals(DateTimeOffset from, DateTimeOffset to)
                {
                    var sold = cars.Where(c => c.SaleDate >= from && c.SaleDate <= to).ToList();
                    return (sold.Sum(c => c.Profit ?? 0),
                        cars.SelectMany(c => c.Costs).Where(c => c.Date >= from && c.Date <= to).Sum(c => c.Amount),
                        sold.Count);
                }

                var current = Totals(startedOn, endedOn);
                var before = Totals(startedOn - length, startedOn);
                return Results.Json(new
                {
                    frozenFunds = cars.Where(c => !c.IsSold).Sum(c => (c.PurchasePrice ?? 0) + c.TotalCost),
                    totalProfit = current.Profit,
                    totalCost = current.Cost,
                    totalSold = current.Sold,
                    delta = before == (0, 0, 0) ? null : new
                    {
                        totalProfit = current.Profit - before.Profit,
                        totalCost = current.Cost - before.Cost,
                        totalSold = current.Sold - before.Sold,
                        startDate = startedOn - length,
                        endDate = startedOn
                    }
                });
            });

        /// <summary>
        /// A link to one of the server's adverts (its id in the link) adds that advert's car; any
        /// other link is refused.
        /// </summary>
        private static IResult CreateFromUrl(UrlBody body, Store store, HttpContext context) =>
            WithUser(store, context, user =>
            {
                var advert = store.AdvertOfLink(body.Url);
                return advert == null
                    ? Replies.Refused("Не удалось найти объявление по ссылке. Проверьте ссылку или добавьте автомобиль вручную")
                    : Results.Json(new { id = store.AddGarageCar(user, Store.CarFromAdvert(advert)).Id });
            });

        private static object CostDto(GarageCost cost) => new
        {
            id = cost.Id,
            date = cost.Date,
            amount = cost.Amount,
            categoryId = cost.CategoryId,
            label = cost.Label ?? Store.CostCategories.First(c => c.Id == cost.CategoryId).Label
        };

        /// <summary>
        /// The car in the shape of the app's GarageCarGetDto: names from the seed's dictionaries,
        /// each cost category with its sum, profit as sold or as expected.
        /// </summary>
        private static object CarDto(GarageCar car, Store store) => new
        {
            id = car.Id,
            advertCarId = car.AdvertCarId,
            name = car.Name,
            year = car.Year,
            transmission = car.Transmission,
            transmissionName = store.DictionaryName("Transmissions", car.Transmission),
            volume = car.Volume?.ToString(System.Globalization.CultureInfo.InvariantCulture),
            mileage = car.Mileage,
            generation = (string)store.Generations.FirstOrDefault(item => (int?)item["id"] == car.GenerationId)?["name"],
            bodyType = car.BodyType,
            bodyTypeName = store.DictionaryName("BodyTypes", car.BodyType),
            engine = car.Engine,
            engineName = store.DictionaryName("Engines", car.Engine),
            comment = car.Comment,
            purchaseDate = car.PurchaseDate,
            purchasePrice = car.PurchasePrice,
            sellerName = car.SellerName,
            sellerPhone = car.SellerPhone,
            saleDate = car.SaleDate,
            salePrice = car.SalePrice,
            buyerName = car.BuyerName,
            buyerPhone = car.BuyerPhone,
            profitAmount = car.Profit,
            createDate = car.CreateDate,
            estimatedSalePrice = car.EstimatedSalePrice,
            estimatedProfitAmount = car.EstimatedProfit,
            daysOnSale = car.DaysOnSale(DateTimeOffset.UtcNow),
            allCosts = Store.CostCategories.ToDictionary(c => c.Id, c => new
            {
                id = c.Id,
                sort = c.Id,
                isPrimary = c.Id != Store.CostCategories.Last().Id,
                label = c.Label,
                amount = car.Costs.Where(cost => cost.CategoryId == c.Id).Sum(cost => cost.Amount),
                totalText = $"итого в категории «{c.Label}»"
            }),
            markId = car.MarkId,
            modelId = car.ModelId,
            generationId = car.GenerationId,
            power = car.Power,
            imageGalleryId = store.CarGallery(car, true),
            fileGalleryId = store.CarGallery(car, false)
        };
    }
}

namespace Server
{
    /// <summary>
    /// A user's goal for the garage: money earned (profit of cars sold) or cars sold by a deadline.
    /// </summary>
    public class GarageGoal
    {
        public int Id { get; set; }
        public bool IsFinancial { get; set; }
        public int Target { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime DeadlineAt { get; set; }
        public bool Archived { get; set; }
        public DateTime? CompletedAt { get; set; }
    }

    public partial class User
    {
        public List<GarageGoal> GarageGoals { get; } = new List<GarageGoal>();
    }

    public partial class Store
    {
        private readonly Dictionary<(int CarId, bool Images), int> _carGalleries = new Dictionary<(int CarId, bool Images), int>();

        /// <summary>
        /// The car's photo or document gallery; made (as the user's) when asked to and there is none.
        /// </summary>
        public int? CarGallery(GarageCar car, bool images, User makeFor = null)
        {
            lock (_gate)
            {
                if (!_carGalleries.TryGetValue((car.Id, images), out var id) && makeFor != null)
                {
                    _carGalleries[(car.Id, images)] = id = NewGallery(makeFor);
                }

                return id == 0 ? null : id;
            }
        }

        /// <summary>
        /// The seed's garage cars ("garageCars": each with its user, make and model ids, year, purchase
        /// price, days since purchase and, once sold, days since the sale and its price, and costs).
        /// </summary>
        private void LoadGarageSeed(JsonObject seed)
        {
            var now = DateTimeOffset.UtcNow;
            foreach (var item in seed["garageCars"]?.AsArray() ?? new JsonArray())
            {
                var user = _users.First(u => u.Id == (int)item["userId"]);
                var car = AddGarageCar(user, new GarageCar
                {
                    Name = CarName((int?)item["markId"], (int?)item["modelId"]),
                    MarkId = (int?)item["markId"],
                    ModelId = (int?)item["modelId"],
                    Year = (int?)item["year"],
                    Mileage = (int?)item["mileage"],
                    PurchasePrice = (int?)item["purchasePrice"],
                    EstimatedSalePrice = (int?)item["estimatedSalePrice"],
                    PurchaseDate = now.AddDays(-(int?)item["purchasedDaysAgo"] ?? 0),
                    SaleDate = item["soldDaysAgo"] == null ? null : now.AddDays(-(int)item["soldDaysAgo"]),
                    SalePrice = (int?)item["salePrice"]
                });
                foreach (var cost in item["costs"]?.AsArray() ?? new JsonArray())
                {
                    car.Costs.Add(new GarageCost { Id = NextGarageId(), CategoryId = (int)cost["categoryId"], Amount = (int)cost["amount"], Date = now });
                }
            }
        }

        public GarageGoal AddGarageGoal(User user, bool isFinancial, int target, DateTime deadlineAt)
        {
            lock (_gate)
            {
                var goal = new GarageGoal { Id = ++_lastGarageId, IsFinancial = isFinancial, Target = target, CreatedAt = DateTime.UtcNow, DeadlineAt = deadlineAt };
                user.GarageGoals.Add(goal);
                return goal;
            }
        }
    }
}

namespace Server.Api
{
    using static GarageApi;

    /// <summary>
    /// The garage car's photos and documents (its galleries), the profits by month and the goals.
    /// </summary>
    public static class GarageMediaAndGoals
    {
        public class GalleryBody { public int GarageCarId { get; set; } }
        public class GoalBody { public int? Amount { get; set; } public int? CarsAmount { get; set; } public DateTime DeadlineAt { get; set; } }

        public static void Map(IEndpointRouteBuilder app)
        {
            var g = app.MapGroup("/Garage").RequireAuthorization();

            g.MapPost("/AddImageGallery", (GalleryBody body, Store store, HttpContext context) =>
                WithCar(store, context, body.GarageCarId, (user, car) =>
                {
                    return Results.Json(new { id = store.CarGallery(car, true, user) });
                }));
            g.MapPost("/UploadFile/{garageCarId}", async (int garageCarId, Store store, HttpContext context) =>
            {
                var user = store.CurrentUser(context);
                var car = user == null ? null : store.FindGarageCar(user, garageCarId);
                if (car == null)
                {
                    return Replies.Refused("Автомобиль не найден");
                }

                var file = await store.AddBinaryAsync(store.CarGallery(car, false, user).Value, context.Request);
                if (file == null)
                {
                    return Replies.Refused("Файл не получен");
                }

                store.Console.WriteLine($"[garage] car {car.Id}: document \"{file.Name}\" uploaded");
                return Results.Json(FileBinaryApi.FileDto(file));
            });
            g.MapPost("/DeleteFile/{garageCarId}/file/{fileCode}", (int garageCarId, string fileCode, Store store, HttpContext context) =>
                WithCar(store, context, garageCarId, (user, car) =>
                {
                    var galleryId = store.CarGallery(car, false);
                    var file = store.FindBinary(user, b => b.GalleryId == galleryId && b.Code == fileCode);
                    if (file == null)
                    {
                        return Results.NotFound();
                    }

                    store.RemoveBinary(file);
                    store.Console.WriteLine($"[garage] car {car.Id}: document \"{file.Name}\" deleted");
                    return Results.Ok();
                }));
            g.MapGet("/GetProfitsByMonths", GetProfitsByMonths);
            g.MapGet("/Goals/ListGoals", (Store store, HttpContext context) =>
                WithUser(store, context, user => Results.Json(new
                {
                    financial = user.GarageGoals.Where(goal => goal.IsFinancial).Select(goal => GoalInfo(user, goal)),
                    sales = user.GarageGoals.Where(goal => !goal.IsFinancial).Select(goal => GoalInfo(user, goal)),
                    storyId = 0
                })));
            g.MapPost("/Goals/CreateFinancialGoal", (GoalBody body, Store store, HttpContext context) => CreateGoal(store, context, true, body.Amount, body.DeadlineAt));
            g.MapPost("/Goals/CreateSalesGoal", (GoalBody body, Store store, HttpContext context) => CreateGoal(store, context, false, body.CarsAmount, body.DeadlineAt));
            g.MapPost("/Goals/UpdateFinancialGoal", (GoalBody body, Store store, HttpContext context) => UpdateGoal(store, context, true, body.Amount, body.DeadlineAt));
            g.MapPost("/Goals/UpdateSalesGoal", (GoalBody body, Store store, HttpContext context) => UpdateGoal(store, context, false, body.CarsAmount, body.DeadlineAt));
            g.MapPost("/Goals/ArchiveGoal", (int goalId, Store store, HttpContext context) =>
                WithGoal(store, context, goalId, (user, goal) => goal.Archived = true));
            g.MapPost("/Goals/DeleteGoal", (int goalId, Store store, HttpContext context) =>
                WithGoal(store, context, goalId, (user, goal) => user.GarageGoals.Remove(goal)));
        }

        private static IResult WithGoal(Store store, HttpContext context, int goalId, Action<User, GarageGoal> action) =>
            WithUser(store, context, user =>
            {
                var goal = user.GarageGoals.FirstOrDefault(o => o.Id == goalId);
                if (goal == null)
                {
                    return Results.NotFound();
                }

                action(user, goal);
                return Results.Ok();
            });

        /// <summary>
        /// The last six months, oldest first: profit of the cars sold, costs dated and cars sold in
        /// each, with the highest month's profit.
        /// </summary>
        private static IResult GetProfitsByMonths(Store store, HttpContext context) =>
            WithUser(store, context, user =>
            {
                var now = DateTime.UtcNow;
                var months = Enumerable.Range(0, 6).Select(i => new DateTime(now.Year, now.Month, 1).AddMonths(i - 5)).ToList();
                var profits = months.Select(month =>
                {
                    bool InMonth(DateTimeOffset? date) => date?.Year == month.Year && date?.Month == month.Month;
                    var sold = user.GarageCars.Where(c => InMonth(c.SaleDate)).ToList();
                    return new
                    {
                        date = month,
                        profitAmount = sold.Sum(c => c.Profit ?? 0),
                        totalCosts = user.GarageCars.SelectMany(c => c.Costs).Where(c => InMonth(c.Date)).Sum(c => c.Amount),
                        soldCars = sold.Count
                    };
                }).ToList();
                return Results.Json(new { maxProfit = profits.Max(p => p.profitAmount), profits });
            });

        /// <summary>One active goal of each kind; a new one while one is active is refused.</summary>
        private static IResult CreateGoal(Store store, HttpContext context, bool isFinancial, int? target, DateTime deadlineAt) =>
            WithUser(store, context, user =>
            {
                if (target is not > 0 || deadlineAt.Date < DateTime.UtcNow.Date)
                {
                    return Replies.Refused("Укажите цель и дату в будущем");
                }

                if (user.GarageGoals.Any(goal => goal.IsFinancial == isFinancial && Status(user, goal) == 1))
                {
                    return Replies.Refused("Такая цель уже поставлена");
                }

                var created = store.AddGarageGoal(user, isFinancial, target.Value, deadlineAt);
                store.Console.WriteLine($"[garage] user {user.Id} set a {(isFinancial ? "financial" : "sales")} goal {created.Id}: {created.Target} by {created.DeadlineAt:yyyy-MM-dd}");
                return Results.Ok();
            });

        /// <summary>The update carries no id: it changes the user's active goal of that kind.</summary>
        private static IResult UpdateGoal(Store store, HttpContext context, bool isFinancial, int? target, DateTime deadlineAt) =>
            WithUser(store, context, user =>
            {
                var goal = user.GarageGoals.LastOrDefault(o => o.IsFinancial == isFinancial && !o.Archived);
                if (goal == null || target is not > 0)
                {
                    return Replies.Refused("Цель не найдена");
                }

                (goal.Target, goal.DeadlineAt) = (target.Value, deadlineAt);
                return Results.Json(GoalInfo(user, goal));
            });

        /// <summary>
        /// The cars sold in the goal's period, which starts on the first of the month the goal was
        /// set and ends at its deadline: their count, or the profit made on them.
        /// </summary>
        private static int Progress(User user, GarageGoal goal)
        {
            var from = new DateTime(goal.CreatedAt.Year, goal.CreatedAt.Month, 1);
            var sold = user.GarageCars.Where(c => c.SaleDate >= from && c.SaleDate <= goal.DeadlineAt.Date.AddDays(1)).ToList();
            return goal.IsFinancial ? sold.Sum(c => c.Profit ?? 0) : sold.Count;
        }

        /// <summary>1 active, 2 completed (the target reached), 3 archived (as the app's GarageGoalStatus).</summary>
        private static int Status(User user, GarageGoal goal) => goal.Archived ? 3 : Progress(user, goal) >= goal.Target ? 2 : 1;

        private static object GoalInfo(User user, GarageGoal goal)
        {
            var progress = Progress(user, goal);
            var status = Status(user, goal);
            // When the target was first seen reached, kept once the goal is archived.
            goal.CompletedAt = status == 2 ? goal.CompletedAt ?? DateTime.UtcNow : status == 3 ? goal.CompletedAt : null;
            var remainDays = Math.Max(0, (int)Math.Ceiling((goal.DeadlineAt - DateTime.UtcNow).TotalDays));
            var common = new Dictionary<string, object>
            {
                ["id"] = goal.Id,
                ["createdAt"] = goal.CreatedAt,
                ["deadlineAt"] = goal.DeadlineAt,
                ["completedAt"] = goal.CompletedAt,
                ["completedInDays"] = (int?)(goal.CompletedAt - goal.CreatedAt)?.TotalDays,
                ["remainDays"] = status == 1 ? remainDays : null,
                ["status"] = status,
                [goal.IsFinancial ? "targetAmount" : "targetCarsAmount"] = goal.Target,
                [goal.IsFinancial ? "earnedAmount" : "soldCarsAmount"] = progress,
                [goal.IsFinancial ? "remainingAmount" : "remainingSoldCarsAmount"] = Math.Max(0, goal.Target - progress)
            };
            return common;
        }
    }
}
