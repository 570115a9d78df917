using System;
using Android.App;
using Galralio.Droid;
using Xamarin.Forms.Platform.Android;

namespace Galralio.Example
{
    /// <summary>
    /// The phone's part: the launcher starts the app's MainApplication and MainActivity, the screen
    /// is printed as text and typed lines touch it, until the end of standard input.
    /// Usage: Galralio.Example [--host http://127.0.0.1:5080/]
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var hostIndex = Array.IndexOf(args, "--host");

            if (hostIndex >= 0 && hostIndex + 1 < args.Length)
            {
                // The key the app's SettingsService reads its backend address from.
                Xamarin.Essentials.Preferences.Set("BaseHost", args[hostIndex + 1]);
                // And the clickstream's, so that no event leaves this machine.
                Xamarin.Essentials.Preferences.Set("ClickstreamHost", args[hostIndex + 1]);
                // And the auction's web page, which the backend stand-in serves too.
                Xamarin.Essentials.Preferences.Set("AuctionBaseHost", args[hostIndex + 1] + "services/auction");
            }

            var activity = ActivityThread.Launch<MainApplication, MainActivity>();

            new TextScreen(activity, Console.Out).Run(Console.In);
        }
    }
}
