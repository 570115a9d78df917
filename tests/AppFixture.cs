using Android.App;
using Galralio.Droid;
using Xunit;

namespace Galralio.Tests
{
    /// <summary>
    /// The app started once for the tests that share it, as the phone starts it once a process:
    /// MainApplication and MainActivity on the phone stand-in, with BaseHost pointing where
    /// nothing listens.
    /// </summary>
    public class AppFixture
    {
        public MainActivity Activity { get; }

        public AppFixture()
        {
            Xamarin.Essentials.Preferences.Set("BaseHost", "http://127.0.0.1:9/");
            Activity = ActivityThread.Launch<MainApplication, MainActivity>();
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
