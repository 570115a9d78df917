using System.Diagnostics;
using Android.App;
using Galralio.Droid;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Galralio.Tests
{
    /// <summary>
    /// The app started once for the tests that share it, as the phone starts it once a process: a
    /// fresh install (no saved settings), MainApplication and MainActivity on the phone stand-in,
    /// with BaseHost pointing at the backend stand-in started here on a free loopback port.
    /// </summary>
    public class AppFixture : IDisposable
    {
        private readonly StringWriter _serverOutput = new StringWriter();
        private readonly TextWriter _serverConsole;
        private readonly WebApplication _server;

        public MainActivity Activity { get; }

        /// <summary>The first page the app showed after its start.</summary>
        public string FirstScreen { get; }

        public AppFixture()
        {
            _serverConsole = TextWriter.Synchronized(_serverOutput);
            _server = global::Server.ServerApp.Build(new[] { "--port", "0", "--test" }, _serverConsole);
            // Port 0: the server binds a free loopback port and reports it in its addresses.
            _server.StartAsync().GetAwaiter().GetResult();
            var host = _server.Urls.First() + "/";

            Xamarin.Essentials.Preferences.Clear();
            Xamarin.Essentials.Preferences.Set("BaseHost", host);
            Xamarin.Essentials.Preferences.Set("ClickstreamHost", host);
            Xamarin.Essentials.Preferences.Set("AuctionBaseHost", host + "services/auction");
            Activity = ActivityThread.Launch<MainApplication, MainActivity>();

            // Until the start has shown its first page.
            var screen = new TextScreen(Activity, TextWriter.Null);
            var clock = Stopwatch.StartNew();
            var shown = screen.Render();
            while (shown.StartsWith("== (no page)") && clock.Elapsed < TimeSpan.FromSeconds(30))
            {
                Thread.Sleep(250);
                shown = screen.Render();
            }

            FirstScreen = shown;
        }

        /// <summary>What the backend stand-in holds, and its address for a test's own calls.</summary>
        public global::Server.Store Store => _server.Services.GetRequiredService<global::Server.Store>();

        public string ServerHost => _server.Urls.First() + "/";

        /// <summary>What the backend stand-in printed so far (sign-in codes among it).</summary>
        public string ServerOutput
        {
            get
            {
                lock (_serverConsole)
                {
                    return _serverOutput.ToString();
                }
            }
        }

        /// <summary>Waits until the screen shows what the condition asks, and returns it.</summary>
        public static string Until(TextScreen screen, Func<string, bool> condition)
        {
            var clock = Stopwatch.StartNew();
            var shown = screen.Render();
            while (!condition(shown) && clock.Elapsed < TimeSpan.FromSeconds(30))
            {
                Thread.Sleep(250);
                shown = screen.Render();
            }

            Assert.True(condition(shown), shown);
            return shown;
        }

        /// <summary>
        /// Taps again until the screen shows what the tap leads to: a page that isn't ready yet, or
        /// a command's debounce right after the last tap, lets a tap do nothing.
        /// </summary>
        public static void TapUntil(TextScreen screen, string what, Func<string, bool> condition)
        {
            var clock = Stopwatch.StartNew();
            while (!condition(screen.Render()) && clock.Elapsed < TimeSpan.FromSeconds(30))
            {
                screen.Execute("tap " + what);
                Thread.Sleep(1000);
            }

            Until(screen, condition);
        }

        /// <summary>The main tabs are on the screen: their bar's five titles are shown.</summary>
        public static bool OnMainTabs(string shown) =>
            new[] { "Главная", "Поиск", "Сервисы", "Избранное", "Рынок" }.All(tab => shown.Contains(tab));

        /// <summary>
        /// Signs out through the app's settings and confirmation whoever the last test left on the
        /// main tabs, and returns the screen on the welcome page.
        /// </summary>
        public TextScreen SignOut()
        {
            var screen = new TextScreen(Activity, TextWriter.Null);
            // A page or popup that a failed test left open is closed as a user closes it.
            for (var i = 0; i < 8 && !(screen.Render() is var open && (open.StartsWith("== WelcomePage") || OnMainTabs(open))); i++)
            {
                screen.Execute("back");
                Thread.Sleep(1000);
            }

            var shown = Until(screen, s => s.StartsWith("== WelcomePage") || OnMainTabs(s));
            if (!shown.StartsWith("== WelcomePage"))
            {
                if (!shown.StartsWith("== HomePage"))
                {
                    TapUntil(screen, "Главная", s => s.StartsWith("== HomePage"));
                }

                TapUntil(screen, "btnSettings", s => s.StartsWith("== CommonSettingsPage"));
                TapUntil(screen, "Выйти", s => s.Contains("Вы уверены, что хотите выйти?"));
                TapUntil(screen, "Да", s => s.StartsWith("== WelcomePage"));
            }

            return screen;
        }

        /// <summary>
        /// Signs in by password through the app's pages as a seed user of the test's own (after
        /// SignOut), and returns the screen on the Search tab with the app's paid-tariff offer closed.
        /// </summary>
        public TextScreen SignIn(string phone, string password)
        {
            var screen = SignOut();
            TapUntil(screen, "Войти или зарегистрироваться", s => s.StartsWith("== RegistrationIndividualPage"));
            // The page checks the number it comes with (the last one) with the server first; a number
            // typed while that check runs is not checked again, so typing waits for it.
            Thread.Sleep(2000);
            Assert.Equal("", screen.Execute("type Номер телефона " + phone));
            // The typed number is checked with the server (how it signs in) before Continue.
            Thread.Sleep(2000);
            TapUntil(screen, "Продолжить", s => s.StartsWith("== AuthorizationIndividualPage") && s.Contains("field Пароль"));
            Assert.Equal("", screen.Execute("type Пароль " + password));
            TapUntil(screen, "Продолжить", s => !s.StartsWith("== AuthorizationIndividualPage"));
            PassLocationRequest(screen);
            Until(screen, s => s.StartsWith("== SearchResultPage") && s.Contains("объявлен"));
            ClosePaidTariffOffer(screen);
            return screen;
        }

        /// <summary>The location request (the first sign-in of an app start) goes on to the main tabs.</summary>
        public static void PassLocationRequest(TextScreen screen)
        {
            if (Until(screen, s => s.StartsWith("== SwitchOnLocation") || s.StartsWith("== SearchResultPage")).StartsWith("== SwitchOnLocation"))
            {
                screen.Execute("tap Продолжить");
            }
        }

        /// <summary>
        /// A free tariff's user is offered the paid tariffs in the app's own popup (once an app
        /// start); back closes it.
        /// </summary>
        public static void ClosePaidTariffOffer(TextScreen screen)
        {
            var clock = Stopwatch.StartNew();
            while (clock.Elapsed < TimeSpan.FromSeconds(3) && !screen.Render().Contains("Воспользуйтесь преимуществами платного тарифа"))
            {
                Thread.Sleep(250);
            }

            // Back closes what lies on top: another overlay the Search tab shows (a user's wheel of
            // fortune) first, then the offer.
            string shown;
            while ((shown = screen.Render()).Contains("Воспользуйтесь преимуществами платного тарифа") && clock.Elapsed < TimeSpan.FromSeconds(30))
            {
                screen.Execute("back");
                var closing = Stopwatch.StartNew();
                while (screen.Render() == shown && closing.Elapsed < TimeSpan.FromSeconds(5))
                {
                    Thread.Sleep(250);
                }
            }

            Until(screen, s => !s.Contains("Воспользуйтесь преимуществами платного тарифа"));
        }

        public void Dispose()
        {
            _server.StopAsync().GetAwaiter().GetResult();
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
