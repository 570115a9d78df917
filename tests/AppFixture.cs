using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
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
            _server = global::Server.ServerApp.Build(new[] { "--port", FreePort().ToString(), "--test" }, _serverConsole);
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

        public void Dispose()
        {
            _server.StopAsync().GetAwaiter().GetResult();
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
