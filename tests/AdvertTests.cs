using System.Net.Http.Json;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Xunit;
using static Galralio.Tests.AppFixture;

namespace Galralio.Tests
{
    [Collection("App")]
    public class AdvertTests
    {
        private const string Phone = "9000000025";

        private readonly AppFixture _app;

        public AdvertTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// An advert tapped in the search results: a free user is offered the tariffs; once paid, two
        /// adverts open on their own pages with the server's data of each (pre-check, evaluation),
        /// the photos open, the pre-check and evaluation descriptions open, the seller is called
        /// (the dialer gets the number the server gave, and the server keeps the call), the actions
        /// page offers sharing and hiding, a recommended advert and an advert link open that advert;
        /// the phone check (a widget's link) lists the seller's advert, which opens.
        /// </summary>
        [Fact]
        public void PaidUserOpensAdvertsWithTheirDataAndCallsTheSellerFreeUserIsOfferedTariffs()
        {
            var served = _app.ServerOutput.Length;
            var console = Console.Out;
            var printed = new StringWriter();
            Console.SetOut(TextWriter.Synchronized(printed));
            try
            {
                var screen = _app.SignIn(Phone, "demo2024");
                TapUntil(screen, "Kia Rio, 2022", s => !s.StartsWith("== SearchResultPage"));
                Until(screen, s => s.StartsWith("== PaymentAccessLandingPage"));
                screen.Execute("back");
                Until(screen, s => s.StartsWith("== SearchResultPage"));

                using (var http = new HttpClient())
                {
                    var host = Xamarin.Essentials.Preferences.Get("BaseHost", "");
                    http.PostAsync($"{host}test/paid?phone={Phone}&tariffId=24", null).Result.EnsureSuccessStatusCode();
                    http.PostAsJsonAsync($"{host}test/widget?phone={Phone}", new { name = "Проверка по телефону", imageUrl = "https://app.example/widgets/phone.png", priority = 5, deepLink = "galralio://verification/phone", linkType = 1 })
                        .Result.EnsureSuccessStatusCode();
                }

                screen = _app.SignIn(Phone, "demo2024");
                // The Kia Rio's card and recommendation tell its price against the evaluation its page shows; a
                // paid user's cards offer no tariff.
                var list = Until(screen, s => s.Replace('\u00a0', ' ').Contains("выше прогноза на 230 000 ₽ (16%)") && s.Contains("Рекомендации для вас"));
                Assert.Contains("выше прогноза на 16%", list.Replace('\u00a0', ' '));
                Assert.DoesNotContain("Подключить тариф", list);
                TapUntil(screen, "Kia Rio, 2022", s => s.StartsWith("== AdvertCarDetailsPage"));
                // The evaluation's texts keep their words together with no-break spaces; the source is the advert's own.
                Until(screen, s => s.Replace('\u00a0', ' ').Contains("Прогнозная цена продажи от Авито 1 420 000 ₽") && s.Contains("ДТП не найдены") && s.Contains("auto.ru"));

                // The photos open over the page, with their own position.
                TapUntil(screen, "1/3", s => Regex.Matches(s, "1/3").Count > 2);
                screen.Execute("back");
                TapUntil(screen, "Что это означает?", s => s.StartsWith("== AutotekaCarPreCheckDescriptionPage"));
                screen.Execute("back");
                TapUntil(screen, "Прогнозная цена продажи", s => s.StartsWith("== DorviraEvaluationDescriptionPage") && s.Contains("Старше 40 лет"));
                screen.Execute("back");

                // The call button shows the phone icon's glyph.
                var shown = Until(screen, s => s.StartsWith("== AdvertCarDetailsPage") && s.Contains("[image ic_heart"));
                TapUntil(screen, "\uE82A", _ => printed.ToString().Contains("[dial] +79161234567"));
                Assert.Contains((1007, "+79161234567"), _app.Store.FindUser(Phone).AdvertCalls);

                TapUntil(screen, "btnMoreCarActions", s => s.Contains("Скрыть объявление"));
                TapUntil(screen, "Поделиться ссылкой", _ => printed.ToString().Contains("search/car/1007"));
                screen.Execute("back");

                TapUntil(screen, "Volkswagen Tiguan, 2020", s => s.StartsWith("== AdvertCarDetailsPage"));
                shown = Until(screen, s => s.Contains("Найдено ДТП: 1"));
                Assert.DoesNotContain("1 420 000", shown.Replace('\u00a0', ' '));
                screen.Execute("back");

                // A recommended advert below the results opens the same page.
                Until(screen, s => s.StartsWith("== SearchResultPage") && s.Contains("Рекомендации для вас"));
                TapUntil(screen, "Kia Rio", s => s.StartsWith("== AdvertCarDetailsPage") && s.Contains("Kia Rio, 2022"));
                screen.Execute("back");
                Until(screen, s => s.StartsWith("== SearchResultPage"));

                // An advert's link opens that advert.
                ActivityThread.DeliverIntent(_app.Activity, new Intent(Intent.ActionView, Android.Net.Uri.Parse("galralio://search/car/1007")));
                Until(screen, s => s.StartsWith("== AdvertCarDetailsPage") && s.Contains("Kia Rio, 2022"));
                screen.Execute("back");
                Until(screen, OnMainTabs);

                // The phone check lists the seller's advert under its year, and the advert opens.
                TapUntil(screen, "Главная", s => s.Contains("phone.png"));
                TapUntil(screen, "phone.png", s => s.StartsWith("== PhoneAdvertChecksPage"));
                screen.Execute("type Номер телефона 9161234567");
                TapUntil(screen, "Найти объявления в Galralio", s => s.StartsWith("== SearchItemsGroupPage") && s.Contains("Kia Rio, 2022"));
                TapUntil(screen, "Kia Rio, 2022", s => s.StartsWith("== AdvertCarDetailsPage") && s.Contains("ДТП не найдены"));
                screen.Execute("back");
                Until(screen, s => s.StartsWith("== SearchItemsGroupPage"));
                screen.Execute("back");
                Until(screen, s => s.StartsWith("== PhoneAdvertChecksPage"));
                screen.Execute("back");
                Until(screen, OnMainTabs);
                Assert.DoesNotContain("[not served]", _app.ServerOutput.Substring(served));
            }
            finally
            {
                Console.SetOut(console);
            }
        }
    }
}
