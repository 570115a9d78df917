using System.Diagnostics;
using Android.App;
using Galralio.Droid;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Galralio.Tests
{
    [Collection("App")]
    public class StartTests
    {
        private readonly AppFixture _app;

        public StartTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void AppStartedFromMainActivityWithoutServerShowsNoInternetPage()
        {
            // Nothing listens at BaseHost, so the app's network check fails.
            var screen = new TextScreen(_app.Activity, TextWriter.Null);

            var shown = screen.Render();
            var clock = Stopwatch.StartNew();
            while (!shown.StartsWith("== WithoutInternetPage") && clock.Elapsed < TimeSpan.FromSeconds(30))
            {
                Thread.Sleep(250);
                shown = screen.Render();
            }

            Assert.StartsWith("== WithoutInternetPage", shown);
        }
    }
}
