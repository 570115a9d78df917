using System.Diagnostics;
using System.Net.Http.Json;
using Android.App;
using Android.Content;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static Galralio.Tests.AppFixture;

namespace Galralio.Tests
{
    [Collection("App")]
    public class CarChecksTests
    {
        private const string Field = "Введите VIN, госномер, номер кузова";

        private readonly AppFixture _app;

        public CarChecksTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// Car checks through the app against the backend stand-in: from the Services tab's car check
        /// tile a user with Autoteka on finds a malformed VIN refused by the page, checks one seed car
        /// by number (its Lite check offered at the Lite price, its ready report opening on the
        /// server's page, the car marked bought joining the garage) and another by VIN (its report is
        /// still being made and turns ready on the server), finds both in the history, the history's
        /// filter leaves out the Lite one, and the check by advert link finds a seed advert's link and
        /// refuses an unknown one; the history's advert checks name what they find (the link its
        /// advert, the phone its seller's adverts, which a tap on it lists).
        /// </summary>
        [Fact]
        public void ChecksByNumberAndVinOpenReportsAndFilterTheHistory()
        {
            var from = _app.ServerOutput.Length;
            using (var http = new HttpClient { BaseAddress = new Uri(_app.ServerHost) })
            {
                http.PostAsJsonAsync("test/widget?phone=9000000024", new { name = "Проверка по телефону", imageUrl = "https://app.example/widgets/phone.png", priority = 5, deepLink = "galralio://verification/phone", linkType = 1 })
                    .Result.EnsureSuccessStatusCode();
            }

            var screen = _app.SignIn("9000000024", "demo2024");
            TapUntil(screen, "Сервисы", s => s.StartsWith("== ServicesPage") && s.Contains("Проверка автомобиля"));
            TapUntil(screen, "Проверка автомобиля", s => s.Contains("Мои отчёты"));
            TapUntil(screen, "Автотека", s => s.StartsWith("== AutotekaWelcomePage") && s.Contains("A123BC77"));
            TapUntil(screen, "Получите отчет", s => s.StartsWith("== AutotekaRequestHistoryPage"));

            Check(screen, "XTAGFL110KY12345I", s => s.Contains("VIN – 17 символов"));
            Check(screen, "A123BC77", s => s.StartsWith("== AutotekaFoundChecksPage") && s.Contains("Вы уже проверяли авто"));
            // A Lite check is paid at the Lite price the found check offers.
            TapUntil(screen, "Купить Автотеку Lite", s => s.StartsWith("== PurchaseAutotekaCheckPage") && s.Contains("Проверки Lite: 1") && s.Contains("79\u00A0₽"));
            BackUntil(screen, s => s.StartsWith("== AutotekaFoundChecksPage"));
            TapUntil(screen, "LADA (ВАЗ), 2019", s => s.StartsWith("== AutotekaCheckReadyPage") && s.Contains("Full report 1"));
            // The checked car, marked bought, joins the garage.
            TapUntil(screen, "Отметить выкуп", s => s.Contains("Добавление в Мои авто"));
            screen.Execute("type Цена покупки 1100000");
            TapUntil(screen, "Сохранить", s => s.StartsWith("== MyCarPage") && s.Contains("LADA (ВАЗ) Vesta, 2019"));
            var car = Assert.Single(_app.Store.FindUser("9000000024").GarageCars);
            Assert.Equal(("LADA (ВАЗ) Vesta", 2019), (car.Name, car.Year));
            Until(screen, _ => car.PurchasePrice == 1100000);
            BackUntil(screen, s => s.StartsWith("== AutotekaRequestHistoryPage"));

            Check(screen, "Z94CB41AAGR654321", s => s.StartsWith("== AutotekaFoundChecksPage") && s.Contains("Hyundai, 2016"));
            TapUntil(screen, "Hyundai, 2016", s => s.StartsWith("== AutotekaCheckNotReadyPage") && s.Contains("Отчет формируется"));
            Until(screen, s => s.StartsWith("== AutotekaCheckReadyPage") && s.Contains("Lite report 2"));
            var checks = _app.Store.ChecksOf(_app.Store.FindUser("9000000024"));
            Assert.All(checks, check => Assert.Equal("Success", check.State(DateTime.Now)));
            BackUntil(screen, s => s.StartsWith("== AutotekaRequestHistoryPage"));
            BackUntil(screen, s => s.StartsWith("== AutotekaWelcomePage"));

            TapUntil(screen, "Все отчеты", s => s.StartsWith("== ChecksHistoryPage") && s.Contains("Hyundai Solaris, 2016") && s.Contains("LADA (ВАЗ) Vesta, 2019"));
            // The filter's icon, next to the back arrow.
            TapUntil(screen, "2", s => s.Contains("Показывать отчеты"));
            screen.Execute("tap Автотеки Lite");
            screen.Execute("tap Применить");
            Until(screen, s => !s.Contains("Показывать отчеты") && !s.Contains("Hyundai Solaris, 2016") && s.Contains("LADA (ВАЗ) Vesta, 2019"));

            // The check by advert link finds a seed advert by its link and refuses an unknown one.
            BackUntil(screen, s => s.StartsWith("== ServicesPage"));
            TapUntil(screen, "База объявлений", s => s.StartsWith("== LinkAdvertChecksPage"));
            screen.Execute("type Ссылка на объявление https://example.com/cars/1009");
            TapUntil(screen, "Найти объявление в Galralio", s => s.Contains("Hyundai Solaris, 2018"));
            screen.Execute("type Ссылка на объявление https://example.com/cars/42");
            TapUntil(screen, "Найти объявление в Galralio", s => s.Contains("Не удалось найти объявление"));

            // The history's advert checks name what they find: the link its advert, the phone its
            // seller and the count of the seller's adverts, which a tap on the entry lists.
            var link = checks.Single(check => check.Type == 6);
            var advert = _app.Store.AdvertOfLink(link.Number);
            Assert.Equal($"{(string)advert["name"]}, {(int)advert["year"]}", link.Title);
            var phone = checks.Single(check => check.Type == 1);
            BackUntil(screen, OnMainTabs);
            TapUntil(screen, "Главная", s => s.StartsWith("== HomePage") && s.Contains("phone.png"));
            TapUntil(screen, "phone.png", s => s.StartsWith("== PhoneAdvertChecksPage") && s.Contains(phone.Title));
            TapUntil(screen, phone.Title, s => s.StartsWith("== SearchItemsGroupPage") && s.Contains($"Найдено {phone.Title.Split(": ").Last()} объявлени"));
            // The check the tap made is named by the server as the entry is.
            Assert.Equal(phone.Title, _app.Store.ChecksOf(_app.Store.FindUser("9000000024")).First(check => check.Type == 1).Title);
            Assert.DoesNotContain("[not served]", _app.ServerOutput.Substring(from));

            BackUntil(screen, OnMainTabs);
            // The same page by an app link whose query holds a bare flag.
            ActivityThread.DeliverIntent(_app.Activity, new Intent(Intent.ActionView, Android.Net.Uri.Parse("galralio://verification/phone?from_widget")));
            Until(screen, s => s.StartsWith("== PhoneAdvertChecksPage"));
            BackUntil(screen, OnMainTabs);
        }

        /// <summary>
        /// Types the number into the request page's field (again while the page, just shown, still
        /// sets its own value) and looks it up.
        /// </summary>
        private static void Check(TextScreen screen, string number, Func<string, bool> found)
        {
            var clock = Stopwatch.StartNew();
            while (!screen.Render().Contains($"{Field}: \"{number}\"") && clock.Elapsed < TimeSpan.FromSeconds(10))
            {
                screen.Execute($"type {Field} {number}");
                Thread.Sleep(1000);
            }

            TapUntil(screen, "Найти отчет", found);
        }

        private static void BackUntil(TextScreen screen, Func<string, bool> condition)
        {
            var clock = Stopwatch.StartNew();
            while (!condition(screen.Render()) && clock.Elapsed < TimeSpan.FromSeconds(30))
            {
                screen.Execute("back");
                Thread.Sleep(1000);
            }

            Until(screen, condition);
        }
    }
}
