// Stand-in for the marketplace backend's /Check controller (the app's ICheckApi): the seed's cars
// (carChecks.cars) found by state number or VIN, the users' reports on them (carChecks.reports:
// Lite or Full, ready, or being made and ready a while after the user first asks about it), the
// preview of what a check would find, the report's result, web page and PDF, its shared link, the
// history of checks filtered by type, the advert checks (by link or phone) kept for the user, and
// the short info of the report on a seed car that an advert sells.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server
{
    /// <summary>
    /// One of a user's checks: a report on a seed car (type 7 Full, 8 Lite) or an advert check (1 by
    /// phone, 6 by link, with its number), when it was made and when it is (or will be) ready.
    /// </summary>
    public class CarCheck
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public int Type { get; set; }
        public JsonNode Car { get; set; }
        public string Number { get; set; }
        public DateTime Date { get; set; }
        public int ReadyAfterSeconds { get; set; }
        public DateTime? ReadyAt { get; set; }
        public string Share { get; set; }
        public JsonObject Review { get; set; }

        public string Title { get; set; }

        /// <summary>The garage car the checked car became (the user marked it bought).</summary>
        public GarageCar GarageCar { get; set; }

        /// <summary>A report being made is ready its seconds after the user first asks about it.</summary>
        public string State(DateTime now) => ReadyAfterSeconds == 0 || ReadyAt <= now ? "Success" : "Progress";

        /// <summary>The user asks about the report (checks its car or opens it): it is being made.</summary>
        public CarCheck Ask(DateTime now)
        {
            ReadyAt ??= now.AddSeconds(ReadyAfterSeconds);
            return this;
        }
    }

    public partial class Store
    {
        private List<CarCheck> _checks;

        private List<CarCheck> Checks
        {
            get
            {
                lock (_gate)
                {
                    return _checks ??= Seed["carChecks"]["reports"].AsArray().Select((item, i) => new CarCheck
                    {
                        Id = i + 1,
                        UserId = (int)item["userId"],
                        Type = (int)item["type"],
                        Car = CheckedCars.FirstOrDefault(car => (int)car["id"] == (int?)item["carId"]),
                        Number = (string)item["number"],
                        Title = (string)item["title"],
                        Date = (DateTime)item["date"],
                        ReadyAfterSeconds = (int?)item["readyAfterSeconds"] ?? 0,
                        Share = Guid.NewGuid().ToString("N")
                    }).ToList();
                }
            }
        }

        public JsonArray CheckedCars => Seed["carChecks"]["cars"].AsArray();

        /// <summary>
        /// The seed car with that state number or VIN (a number's Cyrillic letters read as the
        /// Latin ones they look like, case and spaces ignored); null when none.
        /// </summary>
        public JsonNode FindCheckedCar(string number)
        {
            string Key(string text) => new string((text ?? "").ToUpperInvariant().Where(char.IsLetterOrDigit)
                .Select(c => "АВЕКМНОРСТУХ".IndexOf(c) is var i and >= 0 ? "ABEKMHOPCTYX"[i] : c).ToArray());
            var key = Key(number);
            return key.Length == 0 ? null : CheckedCars.FirstOrDefault(car => Key((string)car["number"]) == key || Key((string)car["vin"]) == key);
        }

        public CarCheck[] ChecksOf(User user)
        {
            lock (_gate)
            {
                return Checks.Where(check => check.UserId == user.Id).OrderByDescending(check => check.Date).ToArray();
            }
        }

        /// <summary>
        /// A garage car made from a checked seed car, its make and model found by their names.
        /// </summary>
        public GarageCar CarFromCheck(JsonNode car)
        {
            var markId = (int?)Marks.FirstOrDefault(m => (string)m["name"] == (string)car["brand"])?["id"];
            var modelId = (int?)Models.FirstOrDefault(m => (int?)m["markId"] == markId && (string)m["name"] == (string)car["model"])?["id"];
            return new GarageCar
            {
                MarkId = markId,
                ModelId = modelId,
                Name = CarName(markId, modelId),
                Year = (int?)car["year"],
                Volume = decimal.Parse((string)car["volume"], System.Globalization.CultureInfo.InvariantCulture),
                Mileage = (int?)car["mileage"]
            };
        }

        /// <summary>Keeps the user's advert check (1 by phone, 6 by link) that found adverts.</summary>
        public void AddAdvertCheck(User user, int type, string number, string title)
        {
            lock (_gate)
            {
                Checks.Add(new CarCheck { Id = Checks.Count + 1, UserId = user.Id, Type = type, Number = number, Title = title, Date = DateTime.Now });
            }
        }

        /// <summary>The user's check with that id, or anyone's whose shared hash is given.</summary>
        public CarCheck FindCheck(User user, int id, string share = null)
        {
            lock (_gate)
            {
                return Checks.FirstOrDefault(check => check.Id == id && (check.UserId == user.Id || (share != null && check.Share == share)));
            }
        }
    }
}

namespace Server.Api
{
    public static class CheckApi
    {
        public class AutotekaCheckRequest { public string Number { get; set; } public int? FeedId { get; set; } public int CheckType { get; set; } public bool Force { get; set; } }

        private const int Full = 7;
        private const int Lite = 8;

        /// <summary>The checks of a car (not of an advert by its link or phone): the whole history of car checks.</summary>
        private static readonly int[] CarCheckTypes = { 2, 3, 5, Full, Lite };

        public static void Map(IEndpointRouteBuilder app)
        {
            var user = app.MapGroup("/Check").RequireAuthorization();

            user.MapGet("/StartPageAutoteka", StartPageAutoteka);
            user.MapPost("/AutotekaPreview", AutotekaPreview);
            user.MapPost("/AutotekaFeedPreview", AutotekaPreview);
            user.MapPost("/AutotekaReport", AutotekaReport);
            user.MapGet("/GetAutotekaFeedShortInfo", (int advertCarId, Store store) =>
                store.CheckedCars.FirstOrDefault(car => (int?)car["advertId"] == advertCarId) is { } car
                    ? Results.Json(new
                    {
                        id = advertCarId,
                        isLocked = false,
                        createDate = DateTime.Today,
                        updateDate = DateTime.Today,
                        items = new[] { $"Владельцев: {(int?)car["owners"]}", $"ДТП: {(int?)car["accidents"]}", $"Пробег: {(int?)car["mileage"]} км" }.Select(text => new { text }),
                        minutesToLoadReport = 1,
                        minutesToLoadReportText = "1 минута"
                    })
                    : Replies.Refused("Отчет по объявлению не найден"));
            user.MapGet("/AutotekaReportResult/{id:int}", (int id, Store store, HttpContext context) => ReportResult(id, null, store, context));
            user.MapGet("/AutotekaReportResult/{id:int}/{share}", (int id, string share, Store store, HttpContext context) => ReportResult(id, share, store, context));
            user.MapGet("/GetAllHistory", (int[] checkTypes, Store store, HttpContext context) =>
                Results.Json(History(checkTypes.Length == 0 ? CarCheckTypes : checkTypes, store, context).Select(check => HistoryItem(check, store, context))));
            user.MapGet("/GetHistoryChecks", (int[] checkTypes, Store store, HttpContext context) =>
                Results.Json(History(checkTypes, store, context).Select(check => new
                {
                    id = check.Id,
                    number = check.Number,
                    date = check.Date,
                    stateCode = check.State(DateTime.Now),
                    title = Title(check),
                    type = check.Type
                })));
            user.MapGet("/ShareAutoteka/{id:int}", (int id, Store store, HttpContext context) =>
                store.FindCheck(store.CurrentUser(context), id) is { } check
                    ? Results.Json($"{Host(context)}Check/Report/{check.Id}?share={check.Share}")
                    : Replies.Refused("Отчет не найден"));
            user.MapGet("/GetReview", (int id, Store store, HttpContext context) =>
                Results.Json(store.FindCheck(store.CurrentUser(context), id)?.Review ?? new JsonObject { ["checkId"] = id }));
            user.MapPost("/SaveReview", (JsonObject review, Store store, HttpContext context) =>
            {
                var check = store.FindCheck(store.CurrentUser(context), (int?)review["checkId"] ?? 0);
                if (check == null)
                {
                    return Replies.Refused("Отчет не найден");
                }

                check.Review = review;
                return Replies.Ok();
            });
            // The sample reports, and the report as the ready page's web view and the PDF reader show it.
            app.MapGet("/Check/Sample/{type}", (string type, Store store) => WebPages.Html($"{type} sample",
                ReportLines(new CarCheck { Type = type == "Full" ? Full : Lite, Car = store.CheckedCars[0] })));
            app.MapGet("/Check/Report/{id:int}", (int id, string share, Store store, HttpContext context) =>
                Report(id, share, store, context) is { } check
                    ? WebPages.Html(Title(check), ReportLines(check))
                    : Results.NotFound());
            app.MapGet("/Check/Report/{id:int}/pdf", (int id, string share, Store store, HttpContext context) =>
                Report(id, share, store, context) is { } check
                    ? Results.File(Pdf(ReportLines(check)), "application/pdf", $"report-{check.Id}.pdf")
                    : Results.NotFound());
        }

        private static string Host(HttpContext context) => $"{context.Request.Scheme}://{context.Request.Host}/";

        private static string Title(CarCheck check) =>
            check.Car == null ? check.Title : $"{(string)check.Car["brand"]} {(string)check.Car["model"]}, {(int)check.Car["year"]}";

        private static IEnumerable<CarCheck> History(int[] checkTypes, Store store, HttpContext context) =>
            store.ChecksOf(store.CurrentUser(context)).Where(check => checkTypes.Length == 0 || checkTypes.Contains(check.Type));

        /// <summary>The signed-in user's ready report, or a shared one by its hash.</summary>
        private static CarCheck Report(int id, string share, Store store, HttpContext context) =>
            (store.CurrentUser(context) is { } current ? store.FindCheck(current, id, share) : store.FindCheck(new User(), id, share ?? ""))
            is { Car: not null } check && check.State(DateTime.Now) == "Success" ? check : null;

        /// <summary>The user's Lite and Full reports (the app's AutotekaStartPageModel), newest first.</summary>
        private static IResult StartPageAutoteka(Store store, HttpContext context) => Results.Json(new
        {
            liteReportUrl = Host(context) + "Check/Sample/Lite",
            fullReportUrl = Host(context) + "Check/Sample/Full",
            items = History(new[] { Full, Lite }, store, context).Select(check => ReportItem(check, store, context))
        });

        /// <summary>
        /// What a check of the car would find (the app's AutotekaPreviewResponse): for Lite and for
        /// Full, the user's report on it if there is one (not a new check), else the offer at its
        /// price, with the VIN hidden unless the user asked by VIN. A number no seed car has, or an
        /// advert with no checked car, is refused.
        /// </summary>
        private static IResult AutotekaPreview(AutotekaCheckRequest body, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            var car = body.FeedId is { } feedId
                ? store.CheckedCars.FirstOrDefault(item => (int?)item["advertId"] == feedId)
                : store.FindCheckedCar(body.Number);
            if (car == null)
            {
                return Replies.Refused("Автомобиль не найден");
            }

            var byVin = string.Equals((string)car["vin"], body.Number?.Trim(), StringComparison.OrdinalIgnoreCase);
            var now = DateTime.Now;
            return Results.Json(new
            {
                balance = 0m,
                hasAutotekaProfile = true,
                onFullCycle = false,
                checkInfos = new[] { Lite, Full }.Select(type =>
                {
                    var check = store.ChecksOf(current).FirstOrDefault(item => item.Type == type && item.Car == car);
                    return new
                    {
                        type,
                        freeCheckCount = 0,
                        checkCount = 0,
                        price = (int)store.Seed["carChecks"]["prices"][$"{type}"],
                        isNewCheck = check == null,
                        checkId = check?.Id,
                        preview = new
                        {
                            previewId = (int)car["id"],
                            regNumber = (string)car["number"],
                            status = check?.Ask(now).State(now) ?? "Success",
                            date = check?.Date ?? now,
                            vin = check != null || byVin ? (string)car["vin"] : ((string)car["vin"])[..4] + new string('*', 13),
                            data = new { brand = (string)car["brand"], model = (string)car["model"], year = (int)car["year"], previewUrl = (string)car["imageUrl"] }
                        }
                    };
                })
            });
        }

        /// <summary>
        /// A report bought from the user's balance of checks; nothing here puts checks on a balance
        /// (the checks info says none), so it is refused.
        /// </summary>
        private static IResult AutotekaReport(AutotekaCheckRequest body, Store store, HttpContext context) =>
            Replies.Refused("Недостаточно проверок на балансе");

        private static IResult ReportResult(int id, string share, Store store, HttpContext context) =>
            store.FindCheck(store.CurrentUser(context), id, share) is { Car: not null } check
                ? Results.Json(ReportItem(check.Ask(DateTime.Now), store, context))
                : Replies.Refused("Отчет не найден");

        /// <summary>
        /// The report as the app's AutotekaHistoryModelItem; its links once it is ready, and whether
        /// its car is in the user's garage.
        /// </summary>
        private static object ReportItem(CarCheck check, Store store, HttpContext context)
        {
            var car = check.Car;
            var state = check.State(DateTime.Now);
            var link = state == "Success" ? $"{Host(context)}Check/Report/{check.Id}?share={check.Share}" : null;
            return new
            {
                id = check.Id,
                vin = (string)car["vin"],
                model = $"{(string)car["brand"]} {(string)car["model"]}",
                year = (int)car["year"],
                volume = (string)car["volume"],
                power = (string)car["power"],
                engineType = (string)car["engineType"],
                color = (string)car["color"],
                number = (string)car["number"],
                date = check.Date,
                share = check.Share,
                stateCode = state,
                webLink = link,
                pdfLink = link?.Replace("?", "/pdf?"),
                checkType = check.Type,
                imageUrl = (string)car["imageUrl"],
                isInGarage = store.FindGarageCar(store.CurrentUser(context), check.GarageCar?.Id ?? 0) != null
            };
        }

        /// <summary>The check as the app's CheckCommonModel (a history line).</summary>
        private static object HistoryItem(CarCheck check, Store store, HttpContext context) => new
        {
            id = check.Id,
            number = check.Car == null ? check.Number : (string)check.Car["number"],
            date = check.Date,
            stateCode = check.State(DateTime.Now),
            title = Title(check),
            type = check.Type,
            imageUrl = (string)check.Car?["imageUrl"],
            isInGarage = store.FindGarageCar(store.CurrentUser(context), check.GarageCar?.Id ?? 0) != null
        };

        private static IEnumerable<string> ReportLines(CarCheck check) => new[]
        {
            $"{(check.Type == Full ? "Full" : "Lite")} report {check.Id}: {Title(check)}",
            $"VIN {(string)check.Car["vin"]}",
            $"Number {(string)check.Car["number"]}",
            $"Engine {(string)check.Car["engineType"]} {(string)check.Car["volume"]} {(string)check.Car["power"]}",
            $"Colour {(string)check.Car["color"]}",
            $"Owners {(int?)check.Car["owners"]}, accidents {(int?)check.Car["accidents"]}, mileage {(int?)check.Car["mileage"]} km"
        };

        /// <summary>A one-page PDF with the lines in Helvetica (letters outside Latin-1 as '?').</summary>
        internal static byte[] Pdf(IEnumerable<string> lines)
        {
            var text = string.Concat(lines.Select((line, i) =>
                $"BT /F1 12 Tf 40 {800 - 20 * i} Td ({line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")}) Tj ET\n"));
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                $"<< /Length {Encoding.Latin1.GetByteCount(text)} >>\nstream\n{text}endstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (var i = 0; i < objects.Length; i++)
            {
                offsets.Add(Encoding.Latin1.GetByteCount(pdf.ToString()));
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }

            var xref = Encoding.Latin1.GetByteCount(pdf.ToString());
            pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            offsets.ForEach(offset => pdf.Append($"{offset:D10} 00000 n \n"));
            pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return Encoding.Latin1.GetBytes(pdf.ToString().Select(c => c > 255 ? '?' : c).ToArray());
        }
    }
}
