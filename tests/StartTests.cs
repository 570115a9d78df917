#if GALRALIO_DROID
using System.Diagnostics;
using Android.App;
using Galralio.Droid;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Galralio.Tests
{
    public class StartTests
    {
        [Fact]
        public void AppStartedFromMainActivityWithoutServerShowsNoInternetPage()
        {
            // Nothing listens at this address, so the app's network check fails.
            Xamarin.Essentials.Preferences.Set("BaseHost", "http://127.0.0.1:9/");

            var activity = ActivityThread.Launch<MainApplication, MainActivity>();
            var screen = new TextScreen(activity, TextWriter.Null);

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
#endif
