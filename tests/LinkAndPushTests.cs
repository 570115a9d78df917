using System.Diagnostics;
using Android.App;
using Android.Content;
using Firebase.Messaging;
using Galralio.Droid.Services;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Galralio.Tests
{
    [Collection("App")]
    public class LinkAndPushTests
    {
        private readonly AppFixture _app;

        public LinkAndPushTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// An app link arrives as Android sends it to the running activity (ACTION_VIEW with the
        /// link, to OnNewIntent on the main loop); the app hands it to NavigateToLink, whose auction
        /// links open the auction web page without waiting for sign-in.
        /// </summary>
        [Fact]
        public void AppLinkDeliveredToActivityOpensItsPage()
        {
            var screen = new TextScreen(_app.Activity, TextWriter.Null);

            ActivityThread.DeliverIntent(_app.Activity,
                new Intent(Intent.ActionView, Android.Net.Uri.Parse("galralio://dorvira-auction")));

            try
            {
                AppFixture.Until(screen, s => s.StartsWith("== WebViewPage"));
            }
            finally
            {
                screen.Execute("back");
            }
        }

        /// <summary>
        /// A push message arrives as Firebase hands it to the app's MessagingService; the
        /// notification it posts carries an intent to MainActivity, and tapping it (the system
        /// sends that intent to the running activity) opens the message's web link in the phone's
        /// browser. Links to the app's own pages wait until the main tabs are open (signed in).
        /// </summary>
        [Fact]
        public void PushMessageNotificationTappedOpensItsLink()
        {
            const string link = "https://m.galralio.example/services/auction?from=push";
            var message = new RemoteMessage.Builder("test")
                .AddData("push_id", "4242")
                .AddData("title", "Аукцион")
                .AddData("body", "Торги начались")
                .AddData("open_link", link)
                .Build();
            var manager = (NotificationManager)Application.Context.GetSystemService(Context.NotificationService);

            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => new MessagingService().OnMessageReceived(message));

            var clock = Stopwatch.StartNew();
            Notification notification;
            while (!manager.ActiveNotifications.TryGetValue(4242, out notification) && clock.Elapsed < TimeSpan.FromSeconds(10))
            {
                Thread.Sleep(100);
            }

            Assert.NotNull(notification);
            Assert.Equal("Аукцион", notification.Title);

            var console = Console.Out;
            var seen = new StringWriter();
            Console.SetOut(TextWriter.Synchronized(new Tee(console, seen)));
            try
            {
                notification.ContentIntent.Send();

                clock.Restart();
                while (!Seen(seen).Contains("[launch] " + link) && clock.Elapsed < TimeSpan.FromSeconds(10))
                {
                    Thread.Sleep(100);
                }
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Contains("[launch] " + link, Seen(seen));
        }

        private static string Seen(StringWriter seen)
        {
            lock (seen)
            {
                return seen.ToString();
            }
        }

        /// <summary>Writes what the process prints both to the console and to the test's record.</summary>
        private sealed class Tee : TextWriter
        {
            private readonly TextWriter _console;
            private readonly StringWriter _record;

            public Tee(TextWriter console, StringWriter record)
            {
                _console = console;
                _record = record;
            }

            public override System.Text.Encoding Encoding => _console.Encoding;

            public override void Write(char value)
            {
                _console.Write(value);
                lock (_record)
                {
                    _record.Write(value);
                }
            }

            public override void Write(string value)
            {
                _console.Write(value);
                lock (_record)
                {
                    _record.Write(value);
                }
            }
        }
    }
}
