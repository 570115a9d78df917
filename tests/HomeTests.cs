using System.Globalization;
using System.Text.RegularExpressions;
using Galralio.Core.IoC.Base;
using Galralio.Core.ViewModels.Main;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static Galralio.Tests.AppFixture;

namespace Galralio.Tests
{
    [Collection("App")]
    public class HomeTests
    {
        private readonly AppFixture _app;

        public HomeTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// The home tab of a free user shows the tariff, the server's stories, recommendations and
        /// widgets (one opens the contract sample page it links to, whose contract the server serves, one the server's landing); the bell opens the channels with the 2 unread notices, opening one channel marks
        /// its notice read on the server and 1 is left, the empty one says so; a promo code the server doesn't know is
        /// refused with its message, a known one is found; a paid user's home tab shows the paid
        /// tariff with its end and the foreign-IP label the server sets; every call is served.
        /// </summary>
        [Fact]
        public void HomeTabShowsServersTariffWidgetsNoticesAndPromoCodes()
        {
            var served = _app.ServerOutput.Length;
            var user = _app.Store.FindUser("9000000014");
            var screen = _app.SignIn("9000000014", "demo2024");

            TapUntil(screen, "Главная", s => s.StartsWith("== HomePage"));
            Until(screen, s => s.Contains("Тариф Бесплатный") && s.Contains("Как начать") && s.Contains("Проверка авто")
                               && s.Contains("Рекомендации для вас") && s.Contains("Volkswagen Tiguan")
                               && s.Contains("[image widgetItem https://app.example/widgets/contract.png]")
                               && s.Contains("[image widgetItem https://app.example/widgets/tariffs.png]"));
            // A widget opens what it names: this one the app's own contract sample page, whose
            // contract the server serves and the PDF view opens; that one the server's landing.
            TapUntil(screen, "contract.png", s => s.StartsWith("== ContractSamplePage"));
            TapUntil(screen, "Открыть", s => s.StartsWith("== PdfViewPage") && s.Contains("pdf contract-of-sale.pdf"));
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== ContractSamplePage"));
            screen.Execute("back");
            TapUntil(screen, "tariffs.png", s => s.StartsWith("== WebViewPage") && s.Contains("Новые объявления без задержки по вашим поискам"));
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== HomePage"));
            Assert.Equal(2, _app.Store.UnreadCount(user));
            Assert.True(BaseCompositionRoot.Container.Resolve<NotificationViewModel>().HasUnreadMessages);

            // The bell: each channel with its unread count; the empty one says it has had nothing.
            TapUntil(screen, "btnNotifications", s => s.StartsWith("== NotificationsPage") && s.Contains("Акции и скидки"));
            Assert.Equal(2, Badges(Until(screen, s => s.Contains("Вы еще не получали уведомления"))));
            TapUntil(screen, "Сервисные", s => s.StartsWith("== NotificationsDetailPage") && s.Contains("На бесплатном тарифе объявления приходят с задержкой"));
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== NotificationsPage") && Badges(s) == 1);
            Assert.Equal(1, _app.Store.UnreadCount(user));
            TapUntil(screen, "Поиск", s => s.StartsWith("== NotificationsDetailPage") && s.Contains("Вы еще не получали уведомлений"));
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== NotificationsPage"));
            screen.Execute("back");

            // Promo codes: the user's own listed, an unknown one refused, a known one found.
            TapUntil(screen, "промокоды", s => s.StartsWith("== PromoCodesPage") && s.Contains("Скидка 20% на Бизнес"));
            Assert.Equal("", screen.Execute("type Ввести промокод NOPE1"));
            TapUntil(screen, "Найти", s => s.StartsWith("== Alert") && s.Contains("Промокод не найден"));
            screen.Execute("tap Ок");
            Assert.Equal("", screen.Execute("type Ввести промокод winter2026"));
            TapUntil(screen, "Найти", s => s.Contains("Промокод найден") && s.Contains("Скидка 15% на тарифы Старт всю зиму"));
            screen.Execute("back");
            Until(screen, s => !s.Contains("Промокод найден"));
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== HomePage"));

            // A paid user (paid by the test's own call) sees the paid tariff and its end.
            using (var http = new HttpClient())
            {
                var host = Xamarin.Essentials.Preferences.Get("BaseHost", null);
                http.PostAsync(host + "test/paid?phone=9000000015&tariffId=24", null).Result.EnsureSuccessStatusCode();
            }

            screen = _app.SignIn("9000000015", "demo2024");
            TapUntil(screen, "Главная", s => s.StartsWith("== HomePage"));
            Until(screen, s => s.Contains("Тариф Бизнес") && s.Contains("VPN") && s.Contains(string.Format(new CultureInfo("ru-RU"), "до {0:d MMMM yyyy}", DateTime.Now.AddDays(30))) && !s.Contains("Тариф Бесплатный"));
            Assert.DoesNotContain("[not served]", _app.ServerOutput.Substring(served));
        }

        /// <summary>How many channels show an unread count (a line that is only a number).</summary>
        private static int Badges(string shown) => Regex.Matches(shown, @"^\s+\d+ \d+\r?$", RegexOptions.Multiline).Count;
    }
}
