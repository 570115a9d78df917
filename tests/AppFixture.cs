using System.Diagnostics;
using Android.App;
using Galralio.Droid;
using Microsoft.AspNetCore.Builder;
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
