using Android.App;
using Android.Content;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static Galralio.Tests.AppFixture;

namespace Galralio.Tests
{
    [Collection("App")]
    public class ServicesTests
    {
        private readonly AppFixture _app;

        public ServicesTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// The Services tab through the app against the backend stand-in: a user with neither the
        /// Autoteka nor the garage flag gets the tiles without the car check and my cars, one with
        /// both gets them in the order the app builds; its in-app communication pops up once and is
        /// marked viewed; the school's landing sends the application from its page's script, and the
        /// next opening asks the landing with disableRequest=true; the auction's page lists the
        /// server's packages; the chat opens and its unread count is reset; the special programs
        /// (their app link) list what the user's data allows and open two programs' pages.
        /// </summary>
        [Fact]
        public void ServicesTabShowsTilesByFlagsAndOpensSchoolAuctionChatAndSpecialPrograms()
        {
            var from = _app.ServerOutput.Length;
            var screen = _app.SignIn("9000000013", "demo2024");
            TapUntil(screen, "Сервисы", s => s.StartsWith("== ServicesPage") && s.Contains("Школа Честных перекупов"));
            var shown = screen.Render();
            Assert.DoesNotContain("Проверка автомобиля", shown);
            Assert.DoesNotContain("Мои авто", shown);
            Assert.DoesNotContain("Авито Аукцион в сервисах", shown);
            OpenSpecialPrograms(screen);
            Assert.DoesNotContain("Кредиты", screen.Render());
            screen.Execute("back");

            screen = _app.SignIn("9000000012", "demo2024");
            var user = _app.Store.FindUser("9000000012");
            TapUntil(screen, "Сервисы", s => s.StartsWith("== ServicesPage") && s.Contains("Школа Честных перекупов"));
            shown = Until(screen, s => s.Contains("Авито Аукцион в сервисах"));
            var tiles = new[] { "Проверка автомобиля от Автотеки", "Мои авто: учет сделок", "Авито Аукцион", "База объявлений", "Тарифы", "Автокредит вашему клиенту", "Школа Честных перекупов" };
            Assert.Equal(tiles.OrderBy(shown.IndexOf), tiles);
            Until(screen, _ => _app.Store.StoryMarksOf(user).ContainsKey((501, "viewed")));
            screen.Execute("tap Понятно");
            Until(screen, s => !s.Contains("Авито Аукцион в сервисах"));

            TapUntil(screen, "Школа Честных перекупов", s => s.Contains("disableRequest=false") && s.Contains("Оставить заявку"));
            Assert.Equal("", screen.Execute("js BridgeJs.invokeAction('{\"type\":\"SendRequest\"}')"));
            Until(screen, _ => _app.Store.SchoolApplicationOf(user) != null);
            screen.Execute("back");
            TapUntil(screen, "Школа Честных перекупов", s => s.Contains("disableRequest=true") && s.Contains("Заявка отправлена"));
            screen.Execute("back");

            TapUntil(screen, "Авито Аукцион", s => s.StartsWith("== WebViewPage") && s.Contains("30 дней — 4990 ₽") && s.Contains("90 дней — 11990 ₽"));
            screen.Execute("back");

            Assert.Equal(2, user.SupportUnread);
            TapUntil(screen, "Чат", s => s.StartsWith("== SupportPage") && s.Contains("Здравствуйте! Чем можем помочь?"));
            Assert.Equal(0, user.SupportUnread);
            screen.Execute("back");

            OpenSpecialPrograms(screen);
            Assert.Contains("Кредиты", screen.Render());
            TapUntil(screen, "Продленные гарантии", s => s.StartsWith("== WebViewPage") && s.Contains("Гарантия на двигатель"));
            screen.Execute("back");
            OpenSpecialPrograms(screen);
            TapUntil(screen, "Карты помощи на дорогах", s => s.StartsWith("== WebViewPage") && s.Contains("Эвакуатор"));
            screen.Execute("back");

            // Back on the tab, the communication shown once does not pop up again.
            TapUntil(screen, "Главная", s => s.StartsWith("== HomePage"));
            TapUntil(screen, "Сервисы", s => s.StartsWith("== ServicesPage"));
            Thread.Sleep(1000);
            Assert.DoesNotContain("Авито Аукцион в сервисах", screen.Render());
            Assert.DoesNotContain("[not served]", _app.ServerOutput.Substring(from));
        }

        /// <summary>The special programs' list, opened by its app link as Android delivers it.</summary>
        private void OpenSpecialPrograms(TextScreen screen)
        {
            Until(screen, s => s.StartsWith("== ServicesPage"));
            ActivityThread.DeliverIntent(_app.Activity, new Intent(Intent.ActionView, Android.Net.Uri.Parse("galralio://special-programs")));
            Until(screen, s => s.Contains("Продленные гарантии") && s.Contains("Карты помощи на дорогах"));
        }
    }
}
