using System.Text.Json.Nodes;
using Xunit;
using static Galralio.Tests.AppFixture;

namespace Galralio.Tests
{
    [Collection("App")]
    public class SearchTests
    {
        private readonly AppFixture _app;

        public SearchTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// The search's quick filters through the app's pages against the backend stand-in: brand
        /// Kia, then model Rio, leave the seed's Kia Rio adverts and the count says so; a price from
        /// 1 500 000 narrows it to one, the price chip reads as the app's summary promises, and the
        /// server holds the filter as the app saved it; a price below the user's promo-code range
        /// shows the app's message; the full filter's reset shows every advert again, and sorting
        /// by price orders them; a hidden advert leaves the list, shows on the hidden adverts' page
        /// and comes back; the big cards, kept on the server, show and switch back to the small ones;
        /// the Autoteka chip offers a free user the tariff that has it; every call is served.
        /// </summary>
        [Fact]
        public void BrandModelAndPriceNarrowTheListAndResetShowsAllAgain()
        {
            var screen = _app.SignIn("+7 (900) 000-00-11", "demo2024");
            var served = _app.ServerOutput.Length;
            Until(screen, s => s.Contains("15 объявлений"));

            TapUntil(screen, "Марка", s => s.StartsWith("== SelectBrandPage"));
            TapUntil(screen, "Kia", s => s.Contains("Kia\n  13 check on") || s.Contains("Kia\r\n  13 check on"));
            TapUntil(screen, "Показать", s => s.StartsWith("== SearchResultPage") && s.Contains("4 объявления"));

            TapUntil(screen, "Модель", s => s.StartsWith("== SelectModelOrGenerationPage") && s.Contains("Rio"));
            TapUntil(screen, "Rio", s => s.Contains("2 объявления"));
            TapUntil(screen, "Показать", s => s.StartsWith("== SearchResultPage") && s.Contains("2 объявления"));
            var shown = Until(screen, s => s.Contains("Kia Rio, 2022") && s.Contains("Kia Rio, 2019"));
            Assert.DoesNotContain("Kia Sportage", shown);
            Assert.DoesNotContain("Toyota", shown);

            TapUntil(screen, "Цена", s => s.Contains("field txtFromEntry"));
            Assert.Equal("", screen.Execute("type txtFromEntry 1500000"));
            TapUntil(screen, "Показать", s => s.Contains("1 объявление") && s.Contains("от 1 млн ₽"));
            shown = Until(screen, s => s.Contains("Kia Rio, 2022") && !s.Contains("Kia Rio, 2019"));
            Assert.DoesNotContain("₽ млн", shown);
            var current = _app.Store.FindUser("9000000011").Filters.Single(f => (bool?)f["isCurrent"] == true);
            Assert.Equal(new[] { 3 }, current["markIdList"]!.AsArray().Select(id => (int)id!));
            Assert.Equal(new[] { 31 }, current["modelIdList"]!.AsArray().Select(id => (int)id!));
            Assert.Equal(1500000, (int?)current["priceMin"]);

            // A price below the range of the user's active promo code (from 500 000 on the server):
            // once the filter loads again (back from the full filter), its own check flags it.
            TapUntil(screen, "от 1 млн ₽", s => s.Contains("field txtFromEntry"));
            Assert.Equal("", screen.Execute("type txtFromEntry 100000"));
            TapUntil(screen, "Показать", s => s.Contains("2 объявления") && s.Contains("от 100 тыс. ₽"));
            TapUntil(screen, "offers", s => s.StartsWith("== NewSearchFilterPage") && s.Contains("2 объявления"));
            TapUntil(screen, "2 объявления", s => s.StartsWith("== SearchResultPage"));
            TapUntil(screen, "от 100 тыс. ₽", s => s.Contains("Цена не входит в допустимый диапазон"));
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== SearchResultPage") && !s.Contains("field txtFromEntry"));

            // Reset: the full filter's reset shows every advert again.
            TapUntil(screen, "offers", s => s.StartsWith("== NewSearchFilterPage"));
            TapUntil(screen, "Сбросить", s => s.Contains("Вы уверены, что хотите очистить все фильтры?"));
            TapUntil(screen, "Очистить", s => s.Contains("15 объявлений"));
            TapUntil(screen, "15 объявлений", s => s.StartsWith("== SearchResultPage") && s.Contains("15 объявлений"));
            Until(screen, s => s.Contains("Toyota Camry, 2018") && s.Contains("Kia Sportage, 2022"));

            // Sorting by price (over the half year the user's settings start with) orders the list.
            TapUntil(screen, "15 объявлений", s => s.Contains("Возрастанию цены"));
            screen.Execute("tap Возрастанию цены");
            TapUntil(screen, "Применить", s => !s.Contains("Сортировать по"));
            // Prices are shown with no-break spaces.
            static int At(string shown, string price) => shown.IndexOf(price.Replace(' ', '\u00A0'));
            shown = Until(screen, s => At(s, "720 000 ₽") > 0 && At(s, "720 000 ₽") < At(s, "980 000 ₽"));
            Assert.True(At(shown, "980 000 ₽") < At(shown, "1 050 000 ₽") && At(shown, "1 050 000 ₽") < At(shown, "1 190 000 ₽"), shown);
            Assert.Equal(1, (int?)_app.Store.FindUser("9000000011").TableSettings["searchSort"]);
            TapUntil(screen, "15 объявлений", s => s.Contains("Возрастанию цены"));
            screen.Execute("tap Времени: новее");
            TapUntil(screen, "Применить", s => !s.Contains("Сортировать по"));
            Until(screen, s => s.IndexOf("Volkswagen Tiguan, 2020") > 0 && s.IndexOf("Volkswagen Tiguan, 2020") < s.IndexOf("LADA (ВАЗ) Granta, 2021"));

            // Hiding an advert (its page's actions, the app's confirmation) removes it from the
            // list; the hidden adverts' page shows it, and it can be shown in the search again.
            TapUntil(screen, "LADA (ВАЗ) Granta, 2021", s => s.StartsWith("== AdvertCarDetailsPage") && s.Contains("btnMoreCarActions"));
            TapUntil(screen, "btnMoreCarActions", s => s.Contains("Скрыть объявление"));
            TapUntil(screen, "Скрыть объявление", s => s.Contains("Вы действительно хотите скрыть данное объявление?"));
            TapUntil(screen, "Да", s => s.StartsWith("== SearchResultPage"));
            Until(screen, s => s.Contains("Hyundai Solaris, 2018") && !s.Contains("LADA (ВАЗ) Granta, 2021"));
            var user = _app.Store.FindUser("9000000011");
            Assert.Equal(new[] { 1003 }, user.HiddenAdverts);
            // The filter's count leaves it out as the list does.
            TapUntil(screen, "offers", s => s.StartsWith("== NewSearchFilterPage") && s.Contains("14 объявлений"));
            TapUntil(screen, "14 объявлений", s => s.StartsWith("== SearchResultPage"));
            TapUntil(screen, "settings", s => s.StartsWith("== SearchSettingsPage"));
            TapUntil(screen, "Скрытые объявления", s => s.StartsWith("== SearchHiddenPage") && s.Contains("LADA (ВАЗ) Granta, 2021"));
            TapUntil(screen, "LADA (ВАЗ) Granta, 2021", s => s.StartsWith("== AdvertCarDetailsPage") && s.Contains("btnMoreCarActions"));
            TapUntil(screen, "btnMoreCarActions", s => s.Contains("Восстановить из скрытых"));
            TapUntil(screen, "Восстановить из скрытых", s => s.StartsWith("== SearchHiddenPage") && !s.Contains("LADA (ВАЗ) Granta, 2021"));
            Assert.Empty(user.HiddenAdverts);
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== SearchSettingsPage"));
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== SearchResultPage"));

            // The card size is kept on the user's table settings: big cards, then the small ones again.
            TapUntil(screen, "settings", s => s.StartsWith("== SearchSettingsPage"));
            TapUntil(screen, "Большие фото", s => (int?)user.TableSettings?["viewSearchFeed"] == 2);
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== SearchResultPage") && s.Contains("Volkswagen Tiguan, 2020, 68") && s.Contains("Позвонить"));
            TapUntil(screen, "settings", s => s.StartsWith("== SearchSettingsPage"));
            TapUntil(screen, "Маленькие фото", s => (int?)user.TableSettings?["viewSearchFeed"] == 1);
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== SearchResultPage") && s.Contains("Volkswagen Tiguan, 2020") && !s.Contains("Позвонить"));

            // On the free tariff the Autoteka chip offers the «Бизнес» tariff's month at its price.
            TapUntil(screen, "Автотека", s => s.Replace('\u00A0', ' ').Contains("в тарифе «Бизнес»") && s.Replace('\u00A0', ' ').Contains("Сменить тариф за 7 990 ₽"));
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== SearchResultPage") && !s.Contains("Сменить тариф"));

            // Two countries tapped at once on the country chip, then one of them untapped: the
            // one left ticked is applied to the list.
            TapUntil(screen, "Страна", s => s.Contains("Иномарки") && s.Contains("Показать 15 объявлений"));
            screen.Execute("tap Отечественные");
            screen.Execute("tap Иномарки");
            Thread.Sleep(1500);
            screen.Execute("tap Иномарки");
            Until(screen, s => s.Contains("Показать 4 объявления"));
            screen.Execute("tap Показать 4 объявления");
            Until(screen, s => !s.Contains("Иномарки") && s.Contains("4 объявления"));

            Assert.DoesNotContain("[not served]", _app.ServerOutput.Substring(served));
        }
    }
}
