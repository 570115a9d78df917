using System.Linq;
using System.Net.Http;
using Xunit;
using static Galralio.Tests.AppFixture;

namespace Galralio.Tests
{
    [Collection("App")]
    public class SavedSearchesTests
    {
        private readonly AppFixture _app;

        public SavedSearchesTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// Saved searches through the app's pages against the backend stand-in (a paid user, as the
        /// notification settings need): Kia saved from the Search tab's filter, its filter edited to
        /// Toyota and saved as new (an empty name refused), both listed with the server's counts; Kia
        /// renamed with its push turned on, then off for the selected search; Toyota deleted; Kia
        /// applied shows the Kia adverts. The server holds each change; every call is served.
        /// </summary>
        [Fact]
        public void TwoSavedRenamedNotifiedOneDeletedTheOtherApplied()
        {
            using (var client = new HttpClient())
            {
                client.PostAsync(Xamarin.Essentials.Preferences.Get("BaseHost", null) + "test/paid?phone=9000000026&tariffId=24", null)
                    .Result.EnsureSuccessStatusCode();
            }

            var screen = _app.SignIn("9000000026", "demo2024");
            var served = _app.ServerOutput.Length;
            var user = _app.Store.FindUser("9000000026");

            TapUntil(screen, "offers", s => s.StartsWith("== NewSearchFilterPage"));
            TapUntil(screen, "Все модели", s => s.StartsWith("== SelectBrandPage") && s.Contains("Kia"));
            TapUntil(screen, "Kia", s => s.Contains("Kia\n  9 check on") || s.Contains("Kia\r\n  9 check on"));
            TapUntil(screen, "Применить", s => s.StartsWith("== NewSearchFilterPage") && s.Contains("4 объявления"));
            TapUntil(screen, "Сохранить", s => s.Contains("field Название поиска: \"Kia\""));
            TapUntil(screen, Number(screen.Render(), "Сохранить"), s => s.StartsWith("== SearchResultPage") && s.Contains("4 объявления"));

            // The filter opens on the saved Kia: Toyota instead, saved as new under a name of its own.
            TapUntil(screen, "offers", s => s.StartsWith("== NewSearchFilterPage") && s.Contains("Kia"));
            TapUntil(screen, "Kia", s => s.StartsWith("== SelectBrandPage") && s.Contains("Toyota"));
            TapUntil(screen, "Kia", s => s.Contains("Kia\n  9 check off") || s.Contains("Kia\r\n  9 check off"));
            TapUntil(screen, "Toyota", s => s.Contains("Toyota\n  7 check on") || s.Contains("Toyota\r\n  7 check on"));
            TapUntil(screen, "Применить", s => s.StartsWith("== NewSearchFilterPage") && s.Contains("3 объявления"));
            TapUntil(screen, "Сохранить", s => s.Contains("Сохранить как новый"));
            TapUntil(screen, Number(screen.Render(), "check off"), s => s.Contains("field Название поиска: \"Toyota\""));
            Assert.Equal("", screen.Execute("type Название поиска"));
            TapUntil(screen, Number(screen.Render(), "Сохранить"), s => s.Contains("Введите данные"));
            Assert.Equal("", screen.Execute("type Название поиска Toyota"));
            TapUntil(screen, Number(screen.Render(), "Сохранить"), s => s.StartsWith("== SearchResultPage") && s.Contains("3 объявления"));

            var shown = "";
            TapUntil(screen, "filter", s => (shown = s).StartsWith("== MySearchesPage") && s.Contains("Toyota"));
            Assert.Contains("Kia\n  6 4 объявления".Replace("\n", System.Environment.NewLine), shown);
            Assert.Contains("Toyota\n  11 3 объявления".Replace("\n", System.Environment.NewLine), shown);

            // Kia renamed (an empty name refused) with its push on.
            TapUntil(screen, (int.Parse(Number(shown, "Kia")) + 3).ToString(), s => s.StartsWith("== EditSearchPage") && s.Contains("field : \"Kia\""));
            var name = int.Parse(Number(screen.Render(), "field : \"Kia\""));
            TapUntil(screen, (name + 1).ToString(), s => s.Contains("field Название поиска: \"Kia\""));
            Assert.Equal("", screen.Execute("type Название поиска"));
            TapUntil(screen, Number(screen.Render(), "Сохранить"), s => s.Contains("Введите данные"));
            Assert.Equal("", screen.Execute("type Название поиска Kia мои"));
            TapUntil(screen, Number(screen.Render(), "Сохранить"), s => s.Contains("field : \"Kia мои\"") && !s.Contains("Название поиска"));
            TapUntil(screen, (name + 2).ToString(), s => s.Contains($"{name + 2} switch on"));
            TapUntil(screen, "Сохранить", s => s.StartsWith("== MySearchesPage") && s.Contains("Уведомления: пуши"));
            var kia = user.Filters.Single(f => (string)f["filterName"] == "Kia мои");
            Assert.True((bool)kia["forPush"]);

            // Its push off for the selected search.
            TapUntil(screen, "Kia мои", s => s.Contains("check on\n  10 Kia мои".Replace("\n", System.Environment.NewLine)));
            TapUntil(screen, "Действия", s => s.Contains("Настроить уведомления"));
            TapUntil(screen, "Настроить уведомления", s => s.Contains("Пуш-уведомления"));
            TapUntil(screen, Number(screen.Render(), "switch on"), s => !s.Contains("switch on"));
            screen.Execute("back");
            Until(screen, s => !s.Contains("Пуш-уведомления") && !s.Contains("Уведомления: пуши"));
            Assert.False((bool)user.Filters.Single(f => (string)f["filterName"] == "Kia мои")["forPush"]);

            // Toyota deleted (the dialog's labels as the app writes them: its «Нет» confirms).
            TapUntil(screen, "Kia мои", s => s.Contains("check off\n  10 Kia мои".Replace("\n", System.Environment.NewLine)));
            TapUntil(screen, "Toyota", s => s.Contains("check on\n  5 Toyota".Replace("\n", System.Environment.NewLine)));
            TapUntil(screen, "Действия", s => s.Contains("Удалить выбранные"));
            TapUntil(screen, "Удалить выбранные", s => s.Contains("Вы уверены, что хотите удалить 1 поиск?"));
            TapUntil(screen, "Нет", s => s.StartsWith("== MySearchesPage") && !s.Contains("Toyota") && s.Contains("Kia мои"));
            Assert.DoesNotContain(user.Filters, f => (string)f["filterName"] == "Toyota");

            // Kia applied: the search shows its adverts.
            TapUntil(screen, "Kia мои", s => s.Contains("check on"));
            TapUntil(screen, "Применить", s => s.StartsWith("== SearchResultPage") && s.Contains("4 объявления"));
            shown = Until(screen, s => s.Contains("Kia Rio, 2022") && s.Contains("Kia Sportage, 2022"));
            Assert.DoesNotContain("Toyota", shown);
            Assert.True((bool)user.Filters.Single(f => (string)f["filterName"] == "Kia мои")["isEnabled"]);

            // None applied: the search shows every advert again.
            TapUntil(screen, "filter", s => s.StartsWith("== MySearchesPage") && s.Contains("check off\n  5 Kia мои".Replace("\n", System.Environment.NewLine)));
            TapUntil(screen, "Применить", s => s.StartsWith("== SearchResultPage") && s.Contains("Toyota"));
            Assert.False((bool)user.Filters.Single(f => (string)f["filterName"] == "Kia мои")["isEnabled"]);

            // Where a push of the search leads: the search settings' push page.
            TapUntil(screen, "settings", s => s.StartsWith("== SearchSettingsPage") && s.Contains("Настройки push-уведомлений"));
            TapUntil(screen, "Настройки push-уведомлений", s => s.StartsWith("== SearchPushNotificationSettingsPage"));
            screen.Execute("tap На сервисы объявлений");
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== SearchSettingsPage") && (int?)user.TableSettings?["openNotifyIn"] == 1);
            // The Search tab's rating: the fourth star (the comment field then shows), the comment
            // typed into the field by its number (it has no name), Оценить sends both.
            TapUntil(screen, "Оценить поиск", s => s.Contains("[image ic_rating_star]"));
            screen.Execute("tap " + (int.Parse(Number(screen.Render(), "[image ic_rating_star]")) - 1));
            Until(screen, s => s.Contains("Добавьте комментарий"));
            Assert.Equal("", screen.Execute("type " + Number(screen.Render(), "field : \"\"") + " Мало фильтров"));
            screen.Execute("tap Оценить");
            Until(screen, s => s.Contains("Оценить ещё раз") && !s.Contains("[image ic_rating_star]"));
            Assert.Equal((4, "Мало фильтров"), ((int)user.SearchReviews.Single()["rate"], (string)user.SearchReviews.Single()["comment"]));
            screen.Execute("back");
            Until(screen, OnMainTabs);

            Assert.DoesNotContain("[not served]", _app.ServerOutput.Substring(served));
        }

        /// <summary>The number of the last line on the screen that reads as the text.</summary>
        private static string Number(string shown, string text) =>
            shown.Split('\n').Select(line => line.TrimEnd('\r').TrimStart().Split(' ', 2))
                .Last(parts => parts.Length == 2 && parts[1] == text)[0];
    }
}
