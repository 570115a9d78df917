using System.Text.RegularExpressions;
using Android.Content;
using Android.App;
using Galralio.Core.ViewModels.Home;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static Galralio.Tests.AppFixture;

namespace Galralio.Tests
{
    [Collection("App")]
    public class StoriesTrainingWheelTests
    {
        private const string Wheel = "Крутить барабан";

        private readonly AppFixture _app;

        public StoriesTrainingWheelTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// The server's wheel of fortune shows over the Search tab (or by its link), spins to the
        /// discount the server drew, and taking the prize opens the promo codes with the code the
        /// server gave; the home tab's stories play one after the other, the server holds both as
        /// viewed and, signed in again, the home tab shows them so; a blank training comment can't
        /// be sent and a written one is held by the server; the Search tab and the recommendations
        /// page list the server's recommended adverts; the search walkthrough shows step by step and the server
        /// then holds it done; every call is served.
        /// </summary>
        [Fact]
        public void StoriesTrainingRecommendationsWheelAndWalkthroughWorkOnServersData()
        {
            var served = _app.ServerOutput.Length;
            var user = _app.Store.FindUser("9000000022");
            var screen = _app.SignIn("9000000022", "demo2024");

            // Signing in closes what lies over the tariff offer; the wheel's link opens it again.
            if (!Shows(screen, Wheel, TimeSpan.FromSeconds(5)))
            {
                ActivityThread.DeliverIntent(_app.Activity, new Intent(Intent.ActionView, Android.Net.Uri.Parse("galralio://wheel-fortune")));
            }

            // A second tap while the spin is asked for spins nothing more.
            Until(screen, s => s.Contains(Wheel));
            screen.Execute("tap " + Wheel);
            screen.Execute("tap " + Wheel);
            TapUntil(screen, Wheel, s => s.Contains("Забрать скидку"));
            // A second spin asked for by the second tap would reach the server by now.
            Thread.Sleep(1000);
            var discount = user.WheelDiscounts[1];
            var code = Assert.Single(_app.Store.PromoCodesOf(user));
            Assert.Equal(discount, (int)code["discount"]);
            Until(screen, s => s.Contains($"Ваша скидка {discount}% по промокоду {code["code"]}"));
            TapUntil(screen, "Забрать скидку", s => s.StartsWith("== PromoCodesPage") && s.Contains($"Скидка {discount}% с колеса фортуны"));
            Assert.Empty(user.Wheels);
            screen.Execute("back");

            // The Search tab recommends the server's adverts of the user's region; "Все" below
            // them opens their page with all of them.
            var shown = Until(screen, s => s.StartsWith("== SearchResultPage") && Line(s, "LADA (ВАЗ) Vesta") && Line(s, "Volkswagen Tiguan"));
            var all = Regex.Matches(shown, @"^\s+(\d+) Все\r?$", RegexOptions.Multiline).Last().Groups[1].Value;
            TapUntil(screen, all, s => s.StartsWith("== RecommendationsPage") && s.Contains("Volkswagen Tiguan, 2020") && s.Contains("LADA (ВАЗ) Vesta, 2019"));
            screen.Execute("back");

            // The stories play one after the other and the page closes after the last.
            TapUntil(screen, "Главная", s => s.StartsWith("== HomePage") && s.Contains("Проверка авто"));
            Assert.All(Home().Stories, story => Assert.True(story.UnViewed));
            TapUntil(screen, "Как начать", s => s.StartsWith("== StoryPage"));
            Until(screen, s => s.StartsWith("== HomePage"));
            Assert.Equal(new[] { 401, 402 }, user.StoriesViewed.Keys.OrderBy(id => id));

            // A training comment: a blank one isn't sent, a written one is held by the server.
            TapUntil(screen, "Обучение", s => s.StartsWith("== TrainingPage"));
            const string field = "Добавьте комментарий";
            screen.Execute("tap Отправить");
            Thread.Sleep(1000);
            Assert.Empty(user.LearningComments);
            Assert.Equal("", screen.Execute($"type {field} Как проверить машину по VIN?"));
            TapUntil(screen, "Отправить", s => user.LearningComments.Count > 0);
            Assert.Equal(new[] { "Как проверить машину по VIN?" }, user.LearningComments);
            screen.Execute("back");

            // The search walkthrough, for a user the server still has it for: step by step, once.
            var walker = _app.Store.FindUser("9000000023");
            screen = _app.SignIn("9000000023", "demo2024");
            Until(screen, s => s.Contains("1 из 5"));
            for (var step = 2; step <= 5; step++)
            {
                TapUntil(screen, "Дальше", s => s.Contains($"{step} из 5"));
            }

            TapUntil(screen, "К объявлениям", s => !s.Contains("из 5"));
            Until(screen, s => walker.Onboardings == 0);

            // Signed in again, the home tab shows the stories as the server holds them: viewed.
            screen = _app.SignIn("9000000022", "demo2024");
            TapUntil(screen, "Главная", s => s.StartsWith("== HomePage") && s.Contains("Проверка авто"));
            Assert.All(Home().Stories, story => Assert.False(story.UnViewed));
            Assert.DoesNotContain("[not served]", _app.ServerOutput.Substring(served));
        }

        /// <summary>A line of the screen shows just this text.</summary>
        private static bool Line(string shown, string text) =>
            Regex.IsMatch(shown, $@"^\s+\d+ {Regex.Escape(text)}\r?$", RegexOptions.Multiline);

        private static bool Shows(TextScreen screen, string text, TimeSpan wait)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (!screen.Render().Contains(text) && clock.Elapsed < wait)
            {
                Thread.Sleep(250);
            }

            return screen.Render().Contains(text);
        }

        /// <summary>The home tab's view model, as the page shown holds it.</summary>
        private static HomePageViewModel Home()
        {
            static IEnumerable<Element> Tree(Element e) => ((IElementController)e).LogicalChildren.SelectMany(Tree).Prepend(e);
            return Tree(Xamarin.Forms.Application.Current.MainPage).Select(e => e.BindingContext).OfType<HomePageViewModel>().Last();
        }
    }
}
