using Xamarin.Forms.Platform.Android;
using Xunit;
using static Galralio.Tests.AppFixture;

namespace Galralio.Tests
{
    [Collection("App")]
    public class FavoritesTests
    {
        private const string Phone = "9000000016";
        private readonly AppFixture _app;

        public FavoritesTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// Two adverts added by their hearts on the search list are kept by the server and listed on
        /// the Favourites tab newest first, with the forecast their search cards show; "Отказ" on the
        /// status page is kept as a refusal with its picked reason; the status filter lists only the favourites with the
        /// chosen status; removing one by its heart leaves the other, also when the tab is opened
        /// again, and removing the last shows the empty state; every call is served.
        /// </summary>
        [Fact]
        public void AddedAdvertsAreListedNewestFirstAndRemovedOneByOneUntilEmpty()
        {
            var screen = _app.SignIn(Phone, "demo2024");
            var served = _app.ServerOutput.Length;
            var user = _app.Store.FindUser(Phone);

            var (first, _) = AddByHeart(screen, user, 1);
            var (second, secondId) = AddByHeart(screen, user, 2);

            var searched = screen.Render();
            TapUntil(screen, "Избранное", s => s.StartsWith("== FavoritePage") && s.Contains(first) && s.Contains(second));
            var shown = screen.Render();
            Assert.True(shown.IndexOf(second) < shown.IndexOf(first), shown);
            Assert.Equal(Forecast(searched, first), Forecast(shown, first));
            Assert.Equal(Forecast(searched, second), Forecast(shown, second));

            // "Отказ" gets the refusal's editor (its status type), not the buyout price's.
            TapUntil(screen, second, s => s.StartsWith("== AdvertCarDetailsPage"));
            TapUntil(screen, "btnMoreCarActions", s => s.Contains("Установить напоминание"));
            TapUntil(screen, "Установить напоминание", s => s.StartsWith("== AdvertStatusPage"));
            TapUntil(screen, "Отказ", s => s.Contains("Продан"));
            screen.Execute("tap Продан");
            TapUntil(screen, "Установить напоминание", s => s.StartsWith("== AdvertCarDetailsPage"));
            Until(screen, s => s.Contains("Причина – продан") && _app.Store.FindFavorite(user, secondId).Status != null);
            var refused = _app.Store.FindFavorite(user, secondId);
            Assert.Equal(("Отказ", (int)Galralio.Core.Enums.FavoriteAdvertStatusType.CauseRejection, "Продан"),
                ((string)_app.Store.FavoriteStatuses.First(st => (int)st["id"] == refused.Status)["name"], refused.StatusType, refused.ReasonRejection));
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== FavoritePage") && s.Contains(first));

            // No favourite has the status "Позвонить": the filtered list is empty, without the
            // empty state; choosing it again clears the filter.
            ChooseStatus(screen, "Позвонить", s => !s.Contains(first) && !s.Contains(second) && !s.Contains("В избранном пока пусто"));
            ChooseStatus(screen, "Позвонить", s => s.Contains(first) && s.Contains(second));

            TapHeart(screen, first);
            Until(screen, s => s.Contains(second) && !s.Contains(first));
            Assert.Equal(new[] { secondId }, _app.Store.FavoritesOf(user).Select(f => f.AdvertId));

            // Opened again, the tab lists what the server holds.
            TapUntil(screen, "Поиск", s => s.StartsWith("== SearchResultPage"));
            TapUntil(screen, "Избранное", s => s.StartsWith("== FavoritePage") && s.Contains(second) && !s.Contains(first));

            TapHeart(screen, second);
            Until(screen, s => s.StartsWith("== FavoritePage") && s.Contains("В избранном пока пусто"));
            Assert.Empty(_app.Store.FavoritesOf(user));
            Assert.DoesNotContain("[not served]", _app.ServerOutput.Substring(served));
        }

        /// <summary>
        /// Taps the first unmarked heart on the search list, the count-th added, and returns the
        /// advert's title ("name, year") and id once the server holds it and its heart is on.
        /// </summary>
        private (string title, int id) AddByHeart(TextScreen screen, global::Server.User user, int count)
        {
            var heart = Until(screen, s => s.Contains("check btnFavorite off")).Split('\n')
                .First(line => line.Contains("check btnFavorite off")).Trim().Split(' ')[0];
            screen.Execute("tap " + heart);
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (_app.Store.FavoritesOf(user).Length < count && clock.Elapsed < TimeSpan.FromSeconds(30))
            {
                Thread.Sleep(250);
            }

            // The card's heart stays on once the app has the server's answer.
            Until(screen, s => s.Split('\n').Count(line => line.Contains("check btnFavorite on")) == count);
            var id = _app.Store.FavoritesOf(user)[count - 1].AdvertId;
            var advert = _app.Store.FindAdvert(id);
            return ($"{advert["name"]}, {advert["year"]}", id);
        }

        /// <summary>The forecast of the card that the title heads: the line after its price.</summary>
        private static string Forecast(string shown, string title)
        {
            var lines = shown.Split('\n');
            return lines[Array.FindIndex(lines, line => line.Contains(title)) + 2].Trim().Split(' ', 2)[1];
        }

        /// <summary>Taps the heart on the card that the title heads.</summary>
        private static void TapHeart(TextScreen screen, string title)
        {
            var lines = screen.Render().Split('\n');
            var heart = lines.Skip(Array.FindIndex(lines, line => line.Contains(title)))
                .First(line => line.Contains("check btnFavorite on")).Trim().Split(' ')[0];
            screen.Execute("tap " + heart);
        }

        /// <summary>Checks or unchecks a status in the tab's status filter and applies it.</summary>
        private static void ChooseStatus(TextScreen screen, string status, Func<string, bool> shown)
        {
            TapUntil(screen, "Статус", s => s.Contains("Фильтр по статусу"));
            screen.Execute("tap " + status);
            TapUntil(screen, "Применить", s => !s.Contains("Фильтр по статусу"));
            Until(screen, s => s.StartsWith("== FavoritePage") && shown(s));
        }
    }
}
