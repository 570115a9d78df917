using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static Galralio.Tests.AppFixture;

namespace Galralio.Tests
{
    [Collection("App")]
    public class MarketTests
    {
        // The market page's toolbar icons (history, filter): glyphs of the app's icon font.
        private const string HistoryIcon = "\uE83F";
        private const string FilterIcon = "\uE848";

        private readonly AppFixture _app;

        public MarketTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// The Рынок tab through the app's pages: a free user's request gets the demo market, which
        /// the app shows as its test requests being over, and the filter then refuses with the
        /// app's message; a paid user's Kia Rio and Toyota Camry show the figures of the server's
        /// adverts of those cars, by region too; the region tapped there and the engine the app
        /// picked as Kia Rio's only one show on the filter and clear, and a reversed price range is
        /// swapped; the requests are in the market history, and one reopens; on a fresh filter Camry
        /// 2018 is offered only its own engine and transmission (the app picks them) and is counted;
        /// every call is served.
        /// </summary>
        [Fact]
        public void FreeUserGetsDemoMarketPaidUserSeesFiguresOfTwoCarsAndReopensOneFromHistory()
        {
            var outputBefore = _app.ServerOutput.Length;
            var screen = _app.SignIn("9000000019", "demo2024");
            TapUntil(screen, "Рынок", s => s.StartsWith("== MarketResultPage") && s.Contains("Попробовать бесплатно"));
            TapUntil(screen, "Попробовать бесплатно", s => s.StartsWith("== MarketFilterPage"));
            PickCar(screen, "Kia", "Rio", new[] { "2019" }, new[] { "Седан" }, true);
            ApplyFilter(screen, s => s.Contains("Тестовые запросы закончились") && s.Contains("Подключить тариф"));
            TapUntil(screen, FilterIcon, s => s.StartsWith("== MarketFilterPage"));
            TapUntil(screen, "Применить", s => s.Contains("Чтобы продолжить пользоваться рынком, необходимо подключить тариф"));
            // Back closes the popup once it has slid in; a back before that does nothing.
            for (var i = 0; i < 5 && screen.Render().Contains("Тестовые запросы закончились"); i++)
            {
                screen.Execute("back");
                Thread.Sleep(1500);
            }

            Until(screen, s => s.StartsWith("== MarketFilterPage") && !s.Contains("Тестовые запросы закончились"));
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== MarketResultPage"));
            Assert.Empty(_app.Store.FindUser("9000000019").MarketHistory);

            using (var client = new HttpClient())
            {
                var host = Xamarin.Essentials.Preferences.Get("BaseHost", null);
                client.PostAsync(host + "test/paid?phone=9000000021&tariffId=24", null).Result.EnsureSuccessStatusCode();
            }

            screen = _app.SignIn("9000000021", "demo2024");
            TapUntil(screen, "Рынок", s => s.StartsWith("== MarketResultPage") && s.Contains("Оценить авто"));
            TapUntil(screen, "Оценить авто", s => s.StartsWith("== MarketFilterPage"));
            PickCar(screen, "Kia", "Rio", new[] { "2019", "2022" }, new[] { "Седан", "Хэтчбек" }, true);
            var rio = Expected(3, 31, new[] { 2019, 2022 }, new[] { 1, 2 }, new[] { 1 });
            var shown = ApplyFilter(screen, s => s.Contains($"Kia Rio ({rio.Count} шт)"));
            AssertFigures(shown, rio);
            TapUntil(screen, "Статистика по регионам", s => s.Contains("Все регионы"));
            Until(screen, s => rio.All(advert => s.Contains((string)_app.Store.FindRegion((int)advert["regionId"])["name"])));
            var region = (string)_app.Store.FindRegion((int)rio[^1]["regionId"])["name"];
            var inRegion = rio.Count(advert => (int)advert["regionId"] == (int)rio[^1]["regionId"]);
            TapUntil(screen, region, s => s.Contains($"Kia Rio ({inRegion} шт)"));

            TapUntil(screen, FilterIcon, s => s.StartsWith("== MarketFilterPage") && TextAfter(s, "Регион") == region);
            foreach (var (field, value) in new[] { ("Регион", region), ("Тип двигателя", "Бензин") })
            {
                Assert.Equal(value, TextAfter(screen.Render(), field));
                TapUntil(screen, NumberAfter(screen.Render(), value), s => TextAfter(s, field) != value);
            }

            PickCar(screen, "Toyota", "Camry", new[] { "2018", "2021" }, new[] { "Седан" }, false, "Kia", new[] { "Автомат", "Вариатор" });
            // A reversed price range is swapped once the focus leaves it (here for the mileage).
            foreach (var (title, field, value) in new[] { ("Цена, ₽", "txtFromEntry", "3100000"), ("Цена, ₽", "txtToEntry", "2000000"), ("Пробег, км", "txtFromEntry", null) })
            {
                screen.Execute("tap " + FieldAfter(screen.Render(), title, field));
                if (value != null)
                {
                    Assert.Equal("", screen.Execute($"type {field} {value}"));
                }
            }

            Until(screen, s => Digits(TextAfter(s, "от")) == "2000000");
            var camry = Expected(2, 21, new[] { 2018, 2021 }, new[] { 1 }, new[] { 1, 3 });
            shown = ApplyFilter(screen, s => s.Contains($"Toyota Camry ({camry.Count} шт)"));
            AssertFigures(shown, camry);
            var sent = _app.Store.FindUser("9000000021").MarketHistory[0].Filter;
            Assert.Equal(new int?[] { 2000000, 3100000 }, new[] { sent.MinPrice, sent.MaxPrice });

            TapUntil(screen, HistoryIcon, s => s.StartsWith("== MarketHistoryPage") && s.Contains("Toyota Camry") && s.Contains("Kia Rio"));
            Assert.Equal(new[] { "Toyota Camry", "Kia Rio", "Kia Rio" }, _app.Store.FindUser("9000000021").MarketHistory.Select(search => search.Title));
            TapUntil(screen, "Kia Rio", s => s.StartsWith("== MarketResultPage") && s.Contains($"Kia Rio ({inRegion} шт)"));
            Assert.Equal("Kia Rio", _app.Store.FindUser("9000000021").MarketHistory[0].Title);

            TapUntil(screen, FilterIcon, s => s.StartsWith("== MarketFilterPage"));
            TapUntil(screen, "Сбросить", s => s.Contains("Очистить"));
            TapUntil(screen, "Очистить", s => TextAfter(s, "Фильтр") == "Марка и модель");
            PickCar(screen, "Toyota", "Camry", new[] { "2018" }, new[] { "Седан" }, true);
            Until(screen, s => TextAfter(s, "Тип коробки передач") == "Автомат" && TextAfter(s, "Тип двигателя") == "Бензин");
            var camry2018 = Expected(2, 21, new[] { 2018 }, new[] { 1 }, new[] { 1 });
            AssertFigures(ApplyFilter(screen, s => s.Contains($"Toyota Camry ({camry2018.Count} шт)")), camry2018);
            Assert.DoesNotContain("[not served]", _app.ServerOutput.Substring(outputBefore));
        }

        /// <summary>
        /// On the market filter's models page the "Все модели" header picks every model: the model
        /// checked there before is not kept.
        /// </summary>
        [Fact]
        public void AllModelsHeaderPicksEveryModel()
        {
            var screen = _app.SignIn("9000000042", "demo2024");
            TapUntil(screen, "Рынок", s => s.StartsWith("== MarketResultPage") && s.Contains("Попробовать бесплатно"));
            TapUntil(screen, "Попробовать бесплатно", s => s.StartsWith("== MarketFilterPage"));
            TapUntil(screen, "Марка", s => s.StartsWith("== SelectBrandPage"));
            TapUntil(screen, "Kia", s => TextAfter(s, "Kia") == "check on");
            TapUntil(screen, "Применить", s => s.StartsWith("== SelectModelAndGenerationPage") && s.Contains("Rio"));
            TapUntil(screen, NumberAfter(screen.Render(), "Rio"), s => TextAfter(s, "Rio") == "check on");
            TapUntil(screen, "Все модели", s => s.StartsWith("== MarketFilterPage"));
            Until(screen, s => TextAfter(s, "Модели и поколения") == "Все регионы");
        }

        /// <summary>
        /// On the market filter: the brand (unchecking the one picked before), its model, years and
        /// bodies (where the app didn't pick the only one itself), the transmissions (the automatic
        /// one by default) where the app didn't pick them, and once current adverts.
        /// </summary>
        private static void PickCar(TextScreen screen, string brand, string model, string[] years, string[] bodies, bool advertType, string previousBrand = null, string[] transmissions = null)
        {
            transmissions ??= new[] { "Автомат" };
            TapUntil(screen, "Марка", s => s.StartsWith("== SelectBrandPage"));
            foreach (var name in new[] { previousBrand, brand }.Where(name => name != null))
            {
                var check = TextAfter(screen.Render(), name) == "check on" ? "check off" : "check on";
                TapUntil(screen, name, s => TextAfter(s, name) == check);
            }

            TapUntil(screen, "Применить", s => !s.StartsWith("== SelectBrandPage"));
            var shown = Until(screen, s => s.StartsWith("== SelectModelAndGenerationPage") && s.Contains(model));
            screen.Execute("tap " + NumberAfter(shown, model));
            Until(screen, s => TextAfter(s, model) == "check on");
            TapUntil(screen, "Применить", s => s.StartsWith("== MarketFilterPage") && s.Contains(model));

            PickInOverlay(screen, "Год выпуска", years);
            var picked = TextAfter(screen.Render(), "Тип коробки передач");
            if (picked != string.Join(" · ", transmissions))
            {
                PickInOverlay(screen, "Тип коробки передач", transmissions.Except(picked.Split(" · ")).ToArray());
            }

            if (TextAfter(screen.Render(), "Тип кузова", 2) != "[image ic_24_close]")
            {
                TapUntil(screen, "Тип кузова", s => s.StartsWith("== SelectBodyTypePage"));
                foreach (var body in bodies)
                {
                    TapUntil(screen, body, s => TextAfter(s, body) == "check on");
                }

                TapUntil(screen, "Применить", s => s.StartsWith("== MarketFilterPage"));
            }

            if (advertType)
            {
                TapUntil(screen, "Не выбрано", s => s.Contains("Только актуальные"));
                screen.Execute("tap Только актуальные");
                TapUntil(screen, LastNumber(screen.Render(), "Применить"), s => s.Contains("Только актуальные") && Count(s, "Применить") == 1);
            }
        }

        /// <summary>Picks items of a filter's list that opens over the filter page, and applies them.</summary>
        private static void PickInOverlay(TextScreen screen, string field, string[] texts)
        {
            TapUntil(screen, field, s => Count(s, "Применить") == 2 && texts.All(text => TextAfter(s, text) != null));
            foreach (var text in texts)
            {
                TapUntil(screen, text, s => TextAfter(s, text) == "check on");
            }

            TapUntil(screen, LastNumber(screen.Render(), "Применить"), s => Count(s, "Применить") == 1);
        }

        private static string ApplyFilter(TextScreen screen, Func<string, bool> shows)
        {
            TapUntil(screen, "Применить", s => s.StartsWith("== MarketResultPage"));
            return Until(screen, s => s.StartsWith("== MarketResultPage") && shows(s));
        }

        /// <summary>The server's adverts of the car the filter picked.</summary>
        private List<JsonNode> Expected(int markId, int modelId, int[] years, int[] bodies, int[] transmissions) =>
            _app.Store.Adverts.Where(advert => (int)advert["markId"] == markId && (int)advert["modelId"] == modelId
                && years.Contains((int)advert["year"]) && bodies.Contains((int)advert["bodyType"]) && transmissions.Contains((int)advert["transmission"])).ToList();

        private static void AssertFigures(string shown, List<JsonNode> adverts)
        {
            Assert.NotEmpty(adverts);
            Assert.Equal(((int)Math.Round(adverts.Average(advert => (int)advert["price"]))).ToString(), Digits(TextAfter(shown, "Средняя цена")));
            Assert.Equal(((int)Math.Round(adverts.Average(advert => (int)advert["mileage"]))).ToString(), Digits(TextAfter(shown, "Средний пробег")));
        }

        private static string Digits(string text) => new string((text ?? "").Where(char.IsDigit).ToArray());

        private static List<(string Number, string Text)> Lines(string shown) =>
            shown.Split('\n').Select(line => Regex.Match(line.TrimEnd('\r'), @"^\s*(\d+) (.*)$")).Where(match => match.Success && match.Groups[2].Value != "[BoxView]")
                .Select(match => (match.Groups[1].Value, match.Groups[2].Value)).ToList();

        /// <summary>The text shown some lines after the first line that shows the text, if any.</summary>
        private static string TextAfter(string shown, string text, int after = 1)
        {
            var lines = Lines(shown);
            var index = lines.FindIndex(line => line.Text == text);
            return index < 0 || index + after >= lines.Count ? null : lines[index + after].Text;
        }

        private static string NumberAfter(string shown, string text)
        {
            var lines = Lines(shown);
            return lines[lines.FindIndex(line => line.Text == text) + 1].Number;
        }

        /// <summary>The number of the first field of the name after the title.</summary>
        private static string FieldAfter(string shown, string title, string field)
        {
            var lines = Lines(shown);
            return lines.Skip(lines.FindIndex(line => line.Text == title)).First(line => line.Text.StartsWith("field " + field + ":")).Number;
        }

        private static string LastNumber(string shown, string text) => Lines(shown).Last(line => line.Text == text).Number;

        private static int Count(string shown, string text) => Lines(shown).Count(line => line.Text == text);
    }
}
