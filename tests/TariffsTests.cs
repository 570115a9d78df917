using System.Diagnostics;
using System.Text.RegularExpressions;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static Galralio.Tests.AppFixture;

namespace Galralio.Tests
{
    [Collection("App")]
    public class TariffsTests
    {
        private const string Phone = "9000000018";

        private readonly AppFixture _app;

        public TariffsTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// A free user, from the home tab's tariff, compares the tariffs, opens the Start group to
        /// buy (its extra checks at the checks' prices), sees the price the server made and a promo
        /// code's discount (the chip with its end date), pays with a saved card
        /// and is refused as unpaid (the server keeps the payment unpaid and the user free); a
        /// malformed card number is refused by the app; a return call asked for is recorded; after
        /// the test's own paid call the current-tariff page and the home tab show the paid tariff.
        /// </summary>
        [Fact]
        public void FreeUserComparesBuysIsRefusedAsUnpaidAsksForACallAndSeesTheTariffPaidByTheTest()
        {
            var screen = _app.SignIn(Phone, "demo2024");
            var served = _app.ServerOutput.Length;
            var user = _app.Store.FindUser(Phone);

            TapUntil(screen, "Главная", s => s.StartsWith("== HomePage") && s.Contains("Тариф Бесплатный"));
            TapUntil(screen, "Тариф Бесплатный", s => s.StartsWith("== CurrentTariffPage") && s.Contains("[Выбрать тариф]"));
            TapUntil(screen, "Выбрать тариф", s => s.StartsWith("== NewTariffsPage") && s.Contains("Бизнес"));

            // The comparison: the free tariff's limits beside the paid ones' saved searches.
            TapUntil(screen, "Сравнить тарифы", s => s.StartsWith("== CompareTariffsPage") && s.Contains("Есть ограничения"));
            screen.Execute("back");
            // The group's extra Lite and Full checks cost what the checks cost.
            TapUntil(screen, "Старт", s => s.StartsWith("== NewTariffsGroupPage") && s.Contains("990\u00A0₽")
                && Regex.IsMatch(s, "^ *\\d+ 79\u00A0₽$", RegexOptions.Multiline) && Regex.IsMatch(s, "^ *\\d+ 149\u00A0₽$", RegexOptions.Multiline));
            TapLineUntil(screen, @"\[\]", true, s => s.StartsWith("== PurchaseTariffPage") && s.Contains("Тариф «Старт, 7 дней»"));
            TapUntil(screen, "Применить промокод", s => s.Contains("10% до 31.01"));
            TapUntil(screen, "10% до", s => s.Contains("Скидка 10% на тариф «Старт»"));
            TapUntil(screen, "Применить", s => s.Contains("Промокод START10 (−10%)") && s.Contains("−99\u00A0₽") && s.Contains("Оплатить 891\u00A0₽"));

            // The saved card pays and is refused: nothing here is ever paid.
            TapLineUntil(screen, "Оплатить", false, s => s.Contains("Не удалось совершить платеж") && s.Contains("Банк отклонил платёж"));
            Assert.Equal(891d, (double)Assert.Single(user.Payments)["amount"]);
            Assert.Null(user.TariffId);

            // A new card with a malformed number is refused by the app, before the server.
            screen.Execute("back");
            TapUntil(screen, "Оплата новой картой", s => s.StartsWith("== SelectBankCardPage") && s.Contains("Visa •••• 4242"));
            TapUntil(screen, "Оплатить другой картой", s => s.StartsWith("== PurchaseTariffPage") && s.Contains("field Номер карты"));
            Assert.Equal("", screen.Execute("type Номер карты 1234 5678 9012 3456"));
            Assert.Equal("", screen.Execute("type Срок действия 12/29"));
            Assert.Equal("", screen.Execute("type CVV 123"));
            TapLineUntil(screen, "Оплатить", false, s => s.Contains("Проверьте номер карты"));
            Assert.Single(user.Payments);

            // A return call asked for from the tariffs is recorded.
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== NewTariffsGroupPage"));
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== NewTariffsPage"));
            TapUntil(screen, "Не могу выбрать", s => s.Contains("Жду звонка"));
            TapUntil(screen, "Жду звонка", s => s.Contains("Скоро позвоним"));
            Assert.Equal(Phone, (string)Assert.Single(user.CallbackCalls)["phone"]);
            screen.Execute("back");
            Until(screen, s => !s.Contains("Скоро позвоним"));
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== CurrentTariffPage"));
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== HomePage") && OnMainTabs(s));

            // The test's own call pays the tariff; the app shows it.
            using (var http = new HttpClient())
            {
                http.PostAsync($"{_app.ServerHost}test/paid?phone={Phone}&tariffId=24", null).Result.EnsureSuccessStatusCode();
            }

            // The home tab shows the paid tariff once the app asked the server again.
            TapLineUntil(screen, "Тариф .+", true, s => s.StartsWith("== CurrentTariffPage") && s.Contains("Бизнес, 30 дней") && s.Contains("Активен до"));
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== HomePage") && s.Contains("Тариф Бизнес"));
            Assert.DoesNotContain("[not served]", _app.ServerOutput.Substring(served));
        }

        /// <summary>
        /// Taps the screen's last (or first) line that is exactly this text ("[]": a button without
        /// one) until the condition holds; the line is looked up again before each tap.
        /// </summary>
        private static void TapLineUntil(TextScreen screen, string pattern, bool first, Func<string, bool> condition)
        {
            var clock = Stopwatch.StartNew();
            while (!condition(screen.Render()) && clock.Elapsed < TimeSpan.FromSeconds(30))
            {
                var lines = Regex.Matches(screen.Render(), $@"^\s*(\d+) {pattern}$", RegexOptions.Multiline);
                if (lines.Count > 0)
                {
                    screen.Execute("tap " + (first ? lines.First() : lines.Last()).Groups[1].Value);
                }

                Thread.Sleep(1000);
            }

            Until(screen, condition);
        }
    }
}
