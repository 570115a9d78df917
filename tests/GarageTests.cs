using System.Text.RegularExpressions;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static Galralio.Tests.AppFixture;

namespace Galralio.Tests
{
    [Collection("App")]
    public class GarageTests
    {
        private readonly AppFixture _app;

        public GarageTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// The garage ("my cars") of a user who has it, from the Services tab: a car added by hand
        /// (the make left empty is flagged first) and one from favourites, each with its purchase
        /// price, are listed on sale with the server's counts; the first gets an expense that moves
        /// to another category, is edited (the make left empty is flagged; the year) and sold with a
        /// price: its page shows the profit
        /// and the list shows it sold; the server holds all of it, and every call is served.
        /// </summary>
        [Fact]
        public void GarageUserAddsTwoCarsEditsMovesAnExpenseAndSellsOne()
        {
            var screen = _app.SignIn("9000000020", "demo2024");
            var served = _app.ServerOutput.Length;

            // The favourite to add later: the heart on the Polo's card.
            var shown = Until(screen, s => s.Contains("Volkswagen Polo, 2021"));
            var heart = Number(shown, "check btnFavorite", Number(shown, "Volkswagen Polo, 2021"));
            screen.Execute($"tap {heart}");
            Until(screen, s => Regex.IsMatch(s, $@"\n  {heart} check btnFavorite on"));

            TapUntil(screen, "Сервисы", s => s.StartsWith("== ServicesPage") && s.Contains("Мои авто: учет сделок"));
            TapUntil(screen, "Мои авто: учет сделок", s => s.StartsWith("== MyCarsPage") && s.Contains("В продаже 0"));

            // By hand: the make is required, then Toyota Camry 2019.
            TapUntil(screen, "Добавить автомобиль", s => s.StartsWith("== AddMyCarSelectionPage"));
            TapUntil(screen, "Вручную", s => s.StartsWith("== FromOwnCarPage"));
            TapUntil(screen, "Добавить", s => s.Contains("Выберите марку"));
            Choose(screen, "Марка, модель и год выпуска", "Toyota");
            Choose(screen, "Модель", "Camry");
            TapUntil(screen, "Год выпуска", s => s.Contains("2017"));
            screen.Execute("tap 2019");
            TapUntil(screen, "Применить", s => s.StartsWith("== FromOwnCarPage") && !s.Contains("2017"));
            TapUntil(screen, "Добавить", s => s.StartsWith("== MyCarPage") && s.Contains("Toyota Camry, 2019") && s.Contains("Добавление в Мои авто"));
            SavePurchasePrice(screen, "1400000");
            Until(screen, s => s.Contains("field Цена покупки: \"1400000\""));
            var cars = _app.Store.FindUser("9000000020").GarageCars;
            // The page sends what was typed once typing settles.
            UntilHeld(() => cars.Single().PurchasePrice == 1400000);
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== MyCarsPage") && s.Contains("В продаже 1") && s.Contains("Toyota Camry, 2019"));

            // From favourites: the Polo, with its purchase price.
            TapUntil(screen, "Добавить автомобиль", s => s.StartsWith("== AddMyCarSelectionPage"));
            TapUntil(screen, "Из избранного", s => s.StartsWith("== FromFavoritesPage") && s.Contains("Volkswagen Polo, 2021"));
            TapUntil(screen, "Volkswagen Polo, 2021", s => s.Contains("Добавление в Мои авто"));
            SavePurchasePrice(screen, "1300000");
            // The page sends the price as it opens, while it loads the car.
            Until(screen, s => s.StartsWith("== MyCarPage") && s.Contains("Volkswagen Polo, 2021"));
            UntilHeld(() => cars.Count == 2 && cars.Last().PurchasePrice == 1300000);
            // The list that the car page returns to is as it was; the garage opened again lists both.
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== MyCarsPage"));
            screen.Execute("back");
            TapUntil(screen, "Мои авто: учет сделок", s => s.StartsWith("== MyCarsPage") && s.Contains("В продаже 2") && s.Contains("Volkswagen Polo, 2021"));
            Assert.Contains("Toyota Camry, 2019", screen.Render());

            // The Camry: an expense on washing, moved to body repair.
            TapUntil(screen, "Toyota Camry, 2019", s => s.StartsWith("== MyCarPage") && s.Contains("Добавить расход"));
            Assert.Equal("", screen.Execute("type Сумма 20000"));
            Assert.Equal("", screen.Execute("type На что потратили Мойка"));
            TapUntil(screen, "Добавить расход", s => Plain(s).Contains("Траты · 20 000 ₽"));
            TapUntil(screen, "Расходы", s => s.StartsWith("== ExpensesPage"));
            shown = Until(screen, s => s.StartsWith("== ExpensesPage") && Regex.Matches(Plain(s), "20 000 ₽").Count == 2);
            TapUntil(screen, Last(shown, "20 000 ₽").ToString(), s => s.Contains("Переместить в другую категорию"));
            TapUntil(screen, "Переместить в другую категорию", s => s.Contains("Выберите, куда переместить"));
            screen.Execute($"tap {Last(screen.Render(), "Кузов")}");
            TapUntil(screen, "Переместить", s => !s.Contains("Выберите, куда переместить"));
            var camry = cars.Single(c => c.Name == "Toyota Camry");
            Assert.Equal(3, camry.Costs.Single().CategoryId);
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== MyCarPage") && Regex.IsMatch(s, @"Кузов\n  \d+ 20000"));

            // Edited: the make is required here too; the year.
            TapUntil(screen, "EditImage", s => s.StartsWith("== MyCarEditPage") && s.Contains("2019"));
            TapUntil(screen, "ic_24_close", s => !s.Contains("Toyota"));
            TapUntil(screen, "Сохранить", s => s.Contains("Это поле обязательное"));
            Choose(screen, "Марка", "Toyota");
            Choose(screen, "Модель", "Camry");
            TapUntil(screen, "Год выпуска", s => s.Contains("2017"));
            screen.Execute("tap 2020");
            TapUntil(screen, "Применить", s => s.StartsWith("== MyCarEditPage") && !s.Contains("2017") && s.Contains("2020"));
            TapUntil(screen, "Сохранить", s => s.StartsWith("== MyCarPage") && s.Contains("Toyota Camry, 2020"));
            Assert.Equal(2020, camry.Year);

            // Sold for 1 700 000: profit 1 700 000 - 1 400 000 - 20 000.
            TapUntil(screen, "Отметить как проданный", s => s.Contains("Заполните информацию о сделке"));
            Assert.Equal("", screen.Execute("type Цена продажи 1700000"));
            screen.Execute($"tap {Last(screen.Render(), "Сохранить")}");
            Until(screen, s => s.StartsWith("== MyCarPage") && !s.Contains("Заполните информацию о сделке") && Plain(s).Contains("280 000 ₽"));
            Assert.Equal(1700000, camry.SalePrice);
            Assert.True(camry.IsSold);
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== MyCarsPage") && s.Contains("В продаже 1") && s.Contains("Продано 1"));
            // The counts switch the list between the cars on sale and the sold ones; the sold ones
            // load in the background after the sale, and a switch before that shows none, so the
            // list is switched again until it shows them.
            TapUntil(screen, "Продано 1", s => s.Contains("Toyota Camry, 2020") && s.Contains("прибыль:") && Plain(s).Contains("280 000 ₽"));

            var polo = cars.Single(c => c.Name == "Volkswagen Polo");
            Assert.Equal((1300000, false), (polo.PurchasePrice, polo.IsSold));
            Assert.NotNull(polo.AdvertCarId);
            Assert.DoesNotContain("[not served]", _app.ServerOutput.Substring(served));

            screen.Execute("back");
            Until(screen, OnMainTabs);
        }

        private static void UntilHeld(Func<bool> condition)
        {
            for (var i = 0; i < 40 && !condition(); i++)
            {
                Thread.Sleep(250);
            }

            Assert.True(condition());
        }

        /// <summary>Picks the item on the selection page the field opens and applies it.</summary>
        private static void Choose(TextScreen screen, string field, string item)
        {
            TapUntil(screen, field, s => s.StartsWith("== SelectItemPage") && s.Contains(item));
            screen.Execute($"tap {item}");
            TapUntil(screen, "Применить", s => !s.StartsWith("== SelectItemPage") && s.Contains(item));
        }

        /// <summary>Types the purchase price into the popup over the car's page and saves it.</summary>
        private static void SavePurchasePrice(TextScreen screen, string price)
        {
            var shown = screen.Render();
            screen.Execute($"tap {Last(shown, "field Цена покупки")}");
            Assert.Equal("", screen.Execute($"type Цена покупки {price}"));
            screen.Execute($"tap {Last(screen.Render(), "Сохранить")}");
            Until(screen, s => !s.Contains("Добавление в Мои авто"));
        }

        /// <summary>The number of the first item after the given one that shows the text.</summary>
        private static int Number(string shown, string text, int after = 0) =>
            Items(shown).First(i => i.Number > after && i.Text.Contains(text)).Number;

        /// <summary>The number of the last item that shows the text (a popup's, over its page).</summary>
        private static int Last(string shown, string text) =>
            Items(shown).Last(i => i.Text.Contains(text)).Number;

        private static IEnumerable<(int Number, string Text)> Items(string shown) =>
            Regex.Matches(shown, @"^  (\d+) (.*)$", RegexOptions.Multiline)
                .Select(m => (int.Parse(m.Groups[1].Value), Plain(m.Groups[2].Value.TrimEnd('\r'))));

        /// <summary>The screen with the app's non-breaking spaces (in sums) as plain ones.</summary>
        private static string Plain(string shown) => shown.Replace('\u00A0', ' ');
    }
}
