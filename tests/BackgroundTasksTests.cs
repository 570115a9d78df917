using System.Net.Http.Json;
using Xunit;
using static Galralio.Tests.AppFixture;

namespace Galralio.Tests
{
    [Collection("App")]
    public class BackgroundTasksTests
    {
        private readonly AppFixture _app;

        public BackgroundTasksTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// A search shows the progress the server sends over SignalR before its list; an advert
        /// published on the server meanwhile comes into the list by the new-cars task (no new
        /// search: the count stays), counted as new while the list is scrolled down until the count
        /// is tapped; a widget given on the server shows on the home tab after the
        /// updates task runs again, which signing out stops and signing in starts; every call is served.
        /// </summary>
        [Fact]
        public void SearchProgressNewAdvertsAndWidgetsComeFromTheServer()
        {
            var served = _app.ServerOutput.Length;
            var screen = _app.SignIn("9000000029", "demo2024");
            using var http = new HttpClient { BaseAddress = new Uri(_app.ServerHost) };

            // The sort applied is a new search: the server's stages show, then the list in its order.
            static bool Before(string s, string first, string then) => s.IndexOf(first) >= 0 && s.IndexOf(first) < s.IndexOf(then);
            TapUntil(screen, "15 объявлений", s => s.Contains("Возрастанию цены"));
            screen.Execute("tap Возрастанию цены");
            screen.Execute("tap Применить");
            Until(screen, s => s.Contains("Подходят вашему поиску: 15") && s.Contains("100%"));
            Until(screen, s => !s.Contains("Подходят вашему поиску") && Before(s, "LADA (ВАЗ) Granta, 2021", "Volkswagen Tiguan, 2020"));
            TapUntil(screen, "15 объявлений", s => s.Contains("Времени: новее"));
            screen.Execute("tap Времени: новее");
            TapUntil(screen, "Применить", s => !s.Contains("Сортировать по"));
            Until(screen, s => !s.Contains("Подходят вашему поиску") && Before(s, "Volkswagen Tiguan, 2020", "LADA (ВАЗ) Granta, 2021"));

            // Scrolled down, the list counts the task's new adverts in the count over it.
            static bool Counted(string s) => System.Text.RegularExpressions.Regex.IsMatch(s, @" 1\n +\d+ новое объявление");
            Assert.Equal("", screen.Execute("scroll Toyota RAV4, 2020"));
            var advert = (System.Text.Json.Nodes.JsonObject)_app.Store.Adverts[0]!.DeepClone();
            advert["year"] = 2024;
            var id = (int)http.PostAsJsonAsync("test/advert", advert).Result.Content.ReadFromJsonAsync<System.Text.Json.Nodes.JsonObject>().Result!["id"]!;
            try
            {
                Until(screen, s => Counted(s) && s.Contains("LADA (ВАЗ) Vesta, 2024"));
                TapUntil(screen, "новое объявление", s => !Counted(s));
                var shown = screen.Render();
                Assert.True(shown.IndexOf("LADA (ВАЗ) Vesta, 2024") < shown.IndexOf("Volkswagen Tiguan, 2020"), shown);
                Assert.Contains("15 объявлений", shown);
            }
            finally
            {
                http.DeleteAsync($"test/advert?id={id}").Result.EnsureSuccessStatusCode();
            }

            http.PostAsJsonAsync("test/widget?phone=9000000029", new { name = "Проверка по VIN", imageUrl = "https://app.example/widgets/vin.png", priority = 3, deepLink = "landing/tariffs", linkType = 2 })
                .Result.EnsureSuccessStatusCode();
            screen = _app.SignIn("9000000029", "demo2024");
            TapUntil(screen, "Главная", s => s.StartsWith("== HomePage"));
            Until(screen, s => s.Contains("[image widgetItem https://app.example/widgets/vin.png]"));
            Assert.DoesNotContain("[not served]", _app.ServerOutput.Substring(served));
        }
    }
}
