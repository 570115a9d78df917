// Stand-in for the marketplace backend's /Payment controller (the app's IPaymentApi): prices what
// the app asks to buy from the seed's tariff catalog (with the user's promo code and balance),
// keeps every payment the app makes and answers each one unpaid; the user's saved bank cards.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;

namespace Server
{
    public partial class User
    {
        /// <summary>The user's saved bank cards (the app's SavedPaymentCardData).</summary>
        public List<JsonObject> BankCards { get; } = new List<JsonObject>();

        /// <summary>The user may pay by bank card and keep cards (the seed user's flag).</summary>
        public bool CanUseBankCardPayment { get; set; }

        /// <summary>Money on the user's account; only a paid top-up would add to it.</summary>
        public decimal Balance { get; set; }

        /// <summary>When the user's tariff was paid (only a test's call pays one).</summary>
        public DateTimeOffset? TariffPaidAt { get; set; }

        public DateTimeOffset? TariffEndDate(Store store) =>
            TariffPaidAt?.AddDays((int?)store.FindTariff(TariffId)?["tariffDurationDays"] ?? 0);

        /// <summary>The payments the user made, none of them paid (the app's PaymentData).</summary>
        public List<JsonObject> Payments { get; } = new List<JsonObject>();
    }

    public partial class Store
    {
        // Purchase types as the app's PurchaseTypeEnum and payment types as its PaymentTypeEnum.
        private const int PurchaseBalance = 0, PurchaseTariff = 1, PurchaseChecks = 2, PurchasePrePublish = 3, PurchaseAutoteka = 4;

        /// <summary>
        /// The seed's purchases section: saved cards of users, the return-call form.
        /// </summary>
        public JsonObject Purchases { get; private set; }

        private void LoadPurchases(JsonObject seed)
        {
            Purchases = seed["purchases"]?.AsObject() ?? new JsonObject();
            foreach (var item in seed["users"].AsArray())
            {
                _users.First(u => u.Id == (int)item["id"]).CanUseBankCardPayment = (bool?)item["canUseBankCardPayment"] ?? false;
            }

            foreach (var card in Purchases["bankCards"]?.AsArray() ?? new JsonArray())
            {
                _users.FirstOrDefault(u => u.Id == (int)card["userId"])?.BankCards.Add(card.DeepClone().AsObject());
            }

            // A tariff's extra checks cost what the checks cost (carChecks.prices, by check type).
            foreach (var tariff in Tariffs["groups"].AsArray().SelectMany(g => g["tariffs"].AsArray()).Append(Tariffs["free"]))
            {
                tariff["additionalLiteCheckPrice"] = (int)seed["carChecks"]["prices"]["8"];
                tariff["additionalFullCheckPrice"] = (int)seed["carChecks"]["prices"]["7"];
            }
        }

        public JsonObject FindTariff(int? id) =>
            Tariffs["groups"].AsArray().SelectMany(g => g["tariffs"].AsArray()).FirstOrDefault(t => (int?)t["id"] == id)?.AsObject();

        public static string TariffName(JsonObject tariff) => tariff["name"] + ", " + tariff["duration"];

        /// <summary>
        /// The user's promo codes (the app's PromoCodeModel); with a purchase, only those that apply
        /// to a tariff it buys.
        /// </summary>
        public JsonObject[] PromoCodesOf(User user, JsonObject purchase = null)
        {
            var codes = PromoCodes.Where(c => c["userIds"].AsArray().Any(id => (int)id == user.Id)).Select(c => c.AsObject());
            var tariffIds = purchase == null ? null : PurchaseItems(purchase).Where(i => i.type == PurchaseTariff).Select(i => (int?)i.data?["tariffId"]).ToArray();
            return codes.Where(c => tariffIds == null || c["tariffIds"].AsArray().Any(id => tariffIds.Contains((int)id))).ToArray();
        }

        /// <summary>
        /// What the app's payment request buys: its one item (type and data) or its cart items.
        /// </summary>
        private static IEnumerable<(int type, JsonObject data)> PurchaseItems(JsonObject purchase) =>
            purchase["items"] is JsonArray items
                ? items.Select(i => ((int?)i["type"] ?? -1, i["data"] as JsonObject))
                : purchase["type"] == null ? Enumerable.Empty<(int, JsonObject)>() : new[] { ((int)purchase["type"], purchase["data"] as JsonObject) };

        /// <summary>
        /// Prices the purchase line by line (the app's CalculationDto), the promo code's discount
        /// taken off the tariffs it applies to; null with the reason when something in it can't be
        /// bought.
        /// </summary>
        public (JsonObject calculation, string refusal) Price(User user, JsonObject purchase)
        {
            var changes = new JsonArray();
            decimal price = 0, discounted = 0;
            var code = PromoCodesOf(user).FirstOrDefault(c => (int)c["id"] == ((int?)purchase["promocodeId"] ?? 0));
            foreach (var (type, data) in PurchaseItems(purchase))
            {
                string title;
                decimal amount;
                if (type == PurchaseTariff && FindTariff((int?)data?["tariffId"]) is { } tariff && ((bool?)tariff["canBuy"] ?? false))
                {
                    title = "Тариф «" + TariffName(tariff) + "»";
                    amount = (decimal)tariff["price"];
                    if (code != null && code["tariffIds"].AsArray().Any(id => (int)id == (int)tariff["id"]))
                    {
                        discounted += Math.Round(amount * ((int?)code["discount"] ?? 0) / 100);
                    }
                }
                else if (type == PurchaseBalance && (decimal?)data?["amount"] is > 0 and var sum)
                {
                    (title, amount) = ("Пополнение баланса", sum);
                }
                else if (type == PurchaseChecks && (int?)data?["count"] is > 0 and var count
                         && (decimal?)Seed["carChecks"]["prices"][$"{data["checkType"]}"] is { } checkPrice)
                {
                    // Priced by the app's ChecksType (7 Full, 8 Lite), as the found check offers it.
                    title = $"{((int?)data["checkType"] == 8 ? "Проверки Lite" : "Полные проверки")}: {count}";
                    amount = count * checkPrice;
                }
                else if (type == PurchaseAutoteka && (Purchases["autotekaPackages"]?.AsArray() ?? new JsonArray())
                             .FirstOrDefault(p => (int)p["id"] == ((int?)data?["autotekaPackageId"] ?? 0)) is { } package)
                {
                    (title, amount) = ((string)package["name"], (decimal)package["price"]);
                }
                else if (type == PurchasePrePublish && PrePublishCost(data) is { } cost)
                {
                    (title, amount) = ($"Авито до публикации, {PrePublish["days"]} дней", cost);
                }
                else
                {
                    return (null, "Эта покупка недоступна");
                }

                price += amount;
                changes.Add(new JsonObject { ["title"] = title, ["value"] = Rubles(amount), ["needHighlight"] = false });
            }

            if (changes.Count == 0)
            {
                return (null, "Не выбрано, что оплатить");
            }

            if (discounted > 0)
            {
                changes.Add(new JsonObject { ["title"] = $"Промокод {code["code"]} (−{code["discount"]}%)", ["value"] = "−" + Rubles(discounted), ["needHighlight"] = true });
            }

            var writeOff = Math.Min(user.Balance, price - discounted);
            if ((bool?)purchase["fromBalance"] == true && writeOff > 0)
            {
                changes.Add(new JsonObject { ["title"] = "С баланса", ["value"] = "−" + Rubles(writeOff), ["needHighlight"] = false });
            }

            return (new JsonObject
            {
                ["price"] = price - discounted - ((bool?)purchase["fromBalance"] == true ? writeOff : 0),
                ["availableWriteOffFromBalance"] = writeOff,
                ["priceChanges"] = changes
            }, null);
        }

        private static string Rubles(decimal amount) =>
            amount.ToString("#,0", new System.Globalization.NumberFormatInfo { NumberGroupSeparator = "\u00A0" }) + "\u00A0₽";

        /// <summary>
        /// Keeps a payment of the user as made and not paid, and returns it.
        /// </summary>
        public JsonObject AddPayment(User user, JsonObject purchase, JsonObject calculation, string method)
        {
            lock (_gate)
            {
                var items = PurchaseItems(purchase).ToArray();
                var payment = new JsonObject
                {
                    ["id"] = _users.SelectMany(u => u.Payments).Select(p => (int)p["id"]).Append(1000).Max() + 1,
                    ["createDate"] = DateTimeOffset.UtcNow.ToString("O"),
                    ["entityId"] = (int?)items.FirstOrDefault().data?["tariffId"] ?? 0,
                    ["amount"] = (double)(decimal)calculation["price"],
                    ["totalAmount"] = (double)(decimal)calculation["price"],
                    ["state"] = 1,
                    ["type"] = items.All(i => i.type == PurchaseTariff) ? 2 : items.All(i => i.type == PurchaseBalance) ? 1 : 7,
                    ["payType"] = 0,
                    ["description"] = string.Join(", ", calculation["priceChanges"].AsArray().Select(c => (string)c["title"])),
                    ["data"] = new JsonObject { ["method"] = method, ["promocodeId"] = (int?)purchase["promocodeId"] }
                };
                user.Payments.Add(payment);
                Console.WriteLine($"[payment] {payment["id"]} of user {user.Id} by {method}: {payment["description"]}, {payment["amount"]} ₽, not paid");
                return payment;
            }
        }
    }
}

namespace Server.Api
{
    public static class PaymentApi
    {
        // The app's PaymentMethodEnum: a payment page for a top-up (its page has no card form),
        // the card form in the app for the rest.
        private const int MethodWebView = 0, MethodBankCard = 1;

        public static void Map(IEndpointRouteBuilder app)
        {
            var user = app.MapGroup("/Payment").RequireAuthorization();

            user.MapPost("/GetPaymentInfo", GetPaymentInfo);
            user.MapPost("/MakePaymentBankCard", MakePaymentBankCard);
            user.MapPost("/MakePaymentWebView", MakePaymentWebView);
            user.MapGet("/GetPaymentById", GetPaymentById);
            user.MapGet("/GetBankCards", GetBankCards);
            user.MapPost("/RemoveBankCards", RemoveBankCards);
        }

        /// <summary>
        /// The payment page's data (the app's GetPaymentInfoResponse): the price, the user's cards;
        /// a request naming nothing to buy is the app asking how it pays, so only the method.
        /// </summary>
        private static IResult GetPaymentInfo(JsonObject body, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            if (body["type"] == null && body["items"] == null)
            {
                return Results.Json(new { method = MethodBankCard });
            }

            var (calculation, refusal) = store.Price(current, body);
            return calculation == null
                ? Replies.Refused(refusal)
                : Results.Json(new
                {
                    method = body["type"]?.GetValue<int>() == 0 ? MethodWebView : MethodBankCard,
                    amount = (decimal)calculation["price"],
                    bankCards = current.BankCards,
                    rulesUrl = (string)store.Settings["termsOfUse"],
                    calculations = calculation,
                    tabs = Array.Empty<object>()
                });
        }

        /// <summary>
        /// A card payment is kept, and declined: nothing here takes money, so nothing is paid.
        /// </summary>
        private static IResult MakePaymentBankCard(JsonObject body, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            var (calculation, refusal) = store.Price(current, body);
            if (calculation == null)
            {
                return Replies.Refused(refusal);
            }

            var card = body["specialBankCardData"];
            if (card?["bankCardId"] == null && string.IsNullOrEmpty((string)card?["cryptogramPacket"]))
            {
                return Replies.Refused("Не указана карта");
            }

            store.AddPayment(current, body, calculation, card["bankCardId"] == null ? "new card" : $"card {card["bankCardId"]}");
            return Replies.Refused("Банк отклонил платёж: оплата не прошла");
        }

        /// <summary>
        /// A payment page is not served: the payment is kept and declined as a card payment is.
        /// </summary>
        private static IResult MakePaymentWebView(JsonObject body, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            var (calculation, refusal) = store.Price(current, body);
            if (calculation != null)
            {
                store.AddPayment(current, body, calculation, "web page");
            }

            return Replies.Refused(refusal ?? "Оплата не прошла");
        }

        private static IResult GetPaymentById(int paymentId, Store store, HttpContext context)
        {
            var payment = store.CurrentUser(context)?.Payments.FirstOrDefault(p => (int)p["id"] == paymentId);
            return payment == null ? Results.NotFound() : Results.Json(payment);
        }

        private static IResult GetBankCards(Store store, HttpContext context) =>
            store.CurrentUser(context) is { } current ? Results.Json(current.BankCards) : Results.Unauthorized();

        private static IResult RemoveBankCards([FromQuery] int[] bankCardIds, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            current.BankCards.RemoveAll(c => bankCardIds.Contains((int)c["id"]));
            return Results.Ok();
        }
    }
}
