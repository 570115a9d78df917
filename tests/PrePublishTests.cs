using Xunit;
using static Galralio.Tests.AppFixture;

namespace Galralio.Tests
{
    /// <summary>
    /// xUnit runs the test classes of one collection one after another, so this test shares the app
    /// and its server with the others in "App" without them running alongside it.
    /// </summary>
    [Collection("App")]
    public class PrePublishTests
    {
        private readonly AppFixture _app;

        public PrePublishTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// A user without the service sees the adverts before publication of the user's region
        /// locked, is offered the service with a tariff and is refused as unpaid; a user with it
        /// (the test's paid call) lists them, opens one with its details and seller's phone, moves
        /// the service to another region and the list follows, where another opens with its own.
        /// </summary>
        [Fact]
        public void WithoutTheServiceItIsOfferedAndUnpaidWithItTheListFollowsItsRegion()
        {
            var screen = _app.SignIn("9000000028", "demo2024");
            // The log's length is taken before any step so that the check at the end looks only at
            // server output written during this test.
            var served = _app.ServerOutput.Length;
            // A locked card offers the tariff with the server's text on what opens it.
            Until(screen, s => s.Contains("Откроется с тарифом и услугой «Авито до публикации»") && s.Contains("Подключить тариф"));
            TapUntil(screen, "Kia Rio, 2020", s => s.Contains("видеть объявления раньше других"));
            TapUntil(screen, "Подробнее", s => s.StartsWith("== NewTariffsPage") && s.Contains("Подключить услугу"));
            TapUntil(screen, "Подключить услугу", s => s.StartsWith("== PostponedPublicationPage"));
            TapUntil(screen, "Рассчитать стоимость", s => s.StartsWith("== PostponedPublicationChoosePage") && s.Contains("1\u00A0990\u00A0₽") && s.Contains("Комфорт"));
            // Another region shows its own price, and the whole-country switch turns on and counts.
            screen.Execute("tap Москва");
            Until(screen, s => s.StartsWith("== PostponedRegionPage") && s.Contains("Санкт-Петербург"));
            screen.Execute("tap Санкт-Петербург");
            // Choosing Санкт-Петербург replaces the Москва price of 1 990 ₽ with 1 790 ₽, and the
            // pay button then shows 9 780 ₽.
            Until(screen, s => s.StartsWith("== PostponedPublicationChoosePage") && s.Contains("1\u00A0790\u00A0₽") && !s.Contains("1\u00A0990\u00A0₽") && s.Contains("Перейти к оплате 9\u00A0780\u00A0₽"));
            // Turning on the whole-country switch raises the total on the pay button from 9 780 ₽
            // to 13 980 ₽.
            TapUntil(screen, "switch off", s => s.Contains("switch on") && s.Contains("Перейти к оплате 13\u00A0980\u00A0₽"));
            TapUntil(screen, "Перейти к оплате 13\u00A0980\u00A0₽", s => s.StartsWith("== PurchaseTariffPage") && s.Contains("Авито до публикации, 14 дней") && s.Contains("5\u00A0990\u00A0₽"));
            screen.Execute("type Номер карты 4111 1111 1111 1111");
            screen.Execute("type Срок действия 12/29");
            screen.Execute("type CVV 123");
            // The pay button is tapped by the number the rendering prints before its "Оплатить"
            // label, taking the last line that matches.
            var pay = System.Text.RegularExpressions.Regex.Matches(screen.Render(), @"^\s*(\d+) Оплатить$", System.Text.RegularExpressions.RegexOptions.Multiline).Last().Groups[1].Value;
            TapUntil(screen, pay, s => s.Contains("Не удалось совершить платеж"));
            // The payment is refused, and the store shows that the user was given no tariff.
            Assert.Null(_app.Store.FindUser("9000000028").TariffId);
            screen.Execute("back");
            // Each pass waits until the named page is showing without the payment error and then
            // goes back once more, unwinding the stack from the purchase page to the tariffs page
            // until the main tabs show.
            foreach (var page in new[] { "== PurchaseTariffPage", "== PostponedPublicationChoosePage", "== PostponedPublicationPage", "== NewTariffsPage" })
            {
                Until(screen, s => s.StartsWith(page) && !s.Contains("Не удалось совершить платеж"));
                screen.Execute("back");
            }

            Until(screen, s => OnMainTabs(s));
            using (var http = new HttpClient())
            {
                // The app's own payment is refused, so the second user is marked as paid through
                // the test server, with tariff id 21; Result blocks until the call ends, and the
                // check throws if it fails.
                http.PostAsync($"{_app.ServerHost}test/paid?phone=9000000027&tariffId=21", null).Result.EnsureSuccessStatusCode();
            }

            screen = _app.SignIn("9000000027", "demo2024");
            // Until returns the rendering that met its condition, which must hold no tariff offer
            // for this paid user.
            Assert.DoesNotContain("Подключить тариф", Until(screen, s => s.Contains("17 объявлений") && s.Contains("Kia Rio, 2020")));
            // Its page shows the characteristics the server sends: mileage, body, gearbox, colour.
            TapUntil(screen, "Kia Rio, 2020", s => s.StartsWith("== AdvertCarDetailsPage") && s.Contains("До публикации на Авито") && s.Contains("Москва")
                && s.Contains("Пробег") && s.Contains("Седан") && s.Contains("Механика") && s.Contains("Белый"));
            // The condition reads the server's log and ignores the screen, so the tap counts only
            // once the server has handed over the seller's phone for advert 5001.
            TapUntil(screen, "Позвонить", _ => _app.ServerOutput.Contains("[contact] user 27 gets the seller's phone of advert 5001"));
            // Such an advert is a favourite too, with its status page.
            TapUntil(screen, "ic_heart", s => s.Contains("[image ic_heart_filled]"));
            TapUntil(screen, "btnMoreCarActions", s => s.Contains("Установить напоминание"));
            TapUntil(screen, "Установить напоминание", s => s.StartsWith("== AdvertStatusPage"));
            TapUntil(screen, "Позвонить", s => s.Contains("Через 1 ч"));
            TapUntil(screen, "Установить напоминание", s => s.StartsWith("== AdvertCarDetailsPage") && s.Contains("Напоминание –"));
            // A favourite with a non-null status in the store shows that the reminder was saved on
            // the server, not only shown on screen.
            Assert.NotNull(_app.Store.FindFavorite(_app.Store.FindUser("9000000027"), 5001)?.Status);
            screen.Execute("back");
            TapUntil(screen, "Главная", s => s.StartsWith("== HomePage") && s.Contains("Тариф Комфорт"));
            TapUntil(screen, "Тариф Комфорт", s => s.StartsWith("== CurrentTariffPage") && s.Contains("field Выберите регион: \"Москва\""));
            TapUntil(screen, "Выберите регион", s => s.StartsWith("== PostponedRegionPage") && s.Contains("Санкт-Петербург"));
            TapUntil(screen, "Санкт-Петербург", s => s.Contains("Изменить регион действия услуги на Санкт-Петербург?"));
            TapUntil(screen, "Изменить", s => s.StartsWith("== CurrentTariffPage") && s.Contains("\"Санкт-Петербург\""));
            Assert.Equal(3, _app.Store.FindUser("9000000027").PrePublishRegionId);
            screen.Execute("back");
            TapUntil(screen, "Поиск", s => s.StartsWith("== SearchResultPage") && s.Contains("17 объявлений"));
            TapUntil(screen, "17 объявлений", s => s.Contains("Возрастанию цены"));
            TapUntil(screen, "Возрастанию цены", s => s.Contains("Применить"));
            // Kia Rio, shown in Москва, drops out of the list once the service has moved to
            // Санкт-Петербург, while Hyundai Solaris appears.
            TapUntil(screen, "Применить", s => s.Contains("Hyundai Solaris, 2019") && !s.Contains("Kia Rio, 2020"));
            TapUntil(screen, "Hyundai Solaris, 2019", s => s.StartsWith("== AdvertCarDetailsPage") && s.Contains("До публикации на Авито") && s.Contains("Санкт-Петербург"));
            TapUntil(screen, "Позвонить", _ => _app.ServerOutput.Contains("[contact] user 27 gets the seller's phone of advert 5003"));
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== SearchResultPage") && OnMainTabs(s));
            // The server writes "[not served]" to its log for what it cannot serve, so none may
            // appear in the output written since this test began.
            Assert.DoesNotContain("[not served]", _app.ServerOutput.Substring(served));
        }
    }
}
