using System.Text.RegularExpressions;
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
        /// both gets them in the order the app builds; its in-app communication pops up once, is
        /// marked viewed and its button opens the special programs (with credits for this user) and
        /// one program's page; the school's landing sends the application from its page's script, and the
        /// next opening asks the landing with disableRequest=true; the auction's page lists the
        /// server's packages; the chat opens and its unread count is reset; the special programs'
        /// app link opens the list again, for another program's page, and for the user without the
        /// credit flag the list has no credits.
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
            Assert.DoesNotContain("Спецпрограммы для ваших клиентов", shown);
            OpenSpecialPrograms(screen);
            Assert.False(Shows(screen.Render(), "Кредиты"));
            screen.Execute("back");

            screen = _app.SignIn("9000000012", "demo2024");
            var user = _app.Store.FindUser("9000000012");
            TapUntil(screen, "Сервисы", s => s.StartsWith("== ServicesPage") && s.Contains("Школа Честных перекупов"));
            shown = Until(screen, s => s.Contains("Спецпрограммы для ваших клиентов"));
            var tiles = new[] { "Проверка автомобиля от Автотеки", "Мои авто: учет сделок", "Авито Аукцион", "База объявлений", "Тарифы", "Автокредит вашему клиенту", "Школа Честных перекупов" };
            Assert.Equal(tiles.OrderBy(shown.IndexOf), tiles);
            Until(screen, _ => user.StoriesViewed.ContainsKey(501));
            // Its button opens the special programs' list, which lists credits for this user.
            TapUntil(screen, "Подробнее", s => Shows(s, "Кредиты") && Shows(s, "Продленные гарантии"));
            TapUntil(screen, "Продленные гарантии", s => s.StartsWith("== WebViewPage") && s.Contains("Гарантия на двигатель"));
            screen.Execute("back");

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
            TapUntil(screen, "Карты помощи на дорогах", s => s.StartsWith("== WebViewPage") && s.Contains("Эвакуатор"));
            screen.Execute("back");

            // Back on the tab, the communication shown once does not pop up again.
            TapUntil(screen, "Главная", s => s.StartsWith("== HomePage"));
            TapUntil(screen, "Сервисы", s => s.StartsWith("== ServicesPage"));
            Thread.Sleep(1000);
            Assert.DoesNotContain("Спецпрограммы для ваших клиентов", screen.Render());
            Assert.DoesNotContain("[not served]", _app.ServerOutput.Substring(from));
        }

        /// <summary>
        /// A review communication whose feedback the server fails to take: the error popup's retry
        /// sends the rating again.
        /// </summary>
        [Fact]
        public void FailedReviewIsSentAgainOnRetry()
        {
            _app.Store.Seed["inAppCommunications"].AsArray().Add(System.Text.Json.Nodes.JsonNode.Parse(
                "{\"id\": 502, \"userIds\": [1], \"name\": \"Отзыв\", \"enabled\": true, \"priority\": 1, \"showRuleType\": 3, \"showRuleTarget\": \"ServicesPageVm\", "
                + "\"InApp\": 7, \"minAppVersion\": \"1.0.0\", \"maxAppVersion\": \"99.0.0\", \"images\": [ { \"id\": 5021, \"title\": \"Оцените\" } ] }"));
            var screen = _app.SignIn("9000000001", "demo2024");
            TapUntil(screen, "Сервисы", s => s.StartsWith("== ServicesPage"));
            var shown = Until(screen, s => s.Contains("Как вам Galralio?"));
            screen.Execute("tap " + Regex.Matches(shown, @"^\s+(\d+) \[image ic_rating_star\]\r?$", RegexOptions.Multiline).Last().Groups[1].Value);
            TapUntil(screen, "Отправить", s => s.Contains("Не получилось отправить отзыв"));
            var from = _app.ServerOutput.Length;
            screen.Execute("tap Попробовать еще");
            Until(screen, _ => _app.ServerOutput.Substring(from).Contains("SendStoreFeedbackStub"));
        }

        /// <summary>The special programs' list, opened by its app link as Android delivers it.</summary>
        private void OpenSpecialPrograms(TextScreen screen)
        {
            Until(screen, s => s.StartsWith("== ServicesPage"));
            ActivityThread.DeliverIntent(_app.Activity, new Intent(Intent.ActionView, Android.Net.Uri.Parse("galralio://special-programs")));
            Until(screen, s => Shows(s, "Продленные гарантии") && Shows(s, "Карты помощи на дорогах"));
        }

        /// <summary>The screen shows the text as an item of its own.</summary>
        private static bool Shows(string shown, string text) => Regex.IsMatch(shown, $@"^\s+\d+ {text}$", RegexOptions.Multiline);
    }
}
