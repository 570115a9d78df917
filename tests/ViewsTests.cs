using Android.App;
using Galralio.Droid;
using Galralio.Views.Controls;
using Galralio.Views.Pages.Common;
using Galralio.Views.Pages.Popups;
using Xunit;

namespace Galralio.Tests
{
    [Collection("App")]
    public class ViewsTests
    {
        /// <summary>
        /// The app started on the phone stand-in's Forms host: App.xaml's resources (colour, style
        /// and UI-kit dictionaries) are loaded, and a page, a popup and a control of part 004 build
        /// from their compiled XAML against them.
        /// </summary>
        public ViewsTests(AppFixture app)
        {
        }

        [Fact]
        public void AppResourcesLoadAndPagePopupAndControlBuildFromXaml()
        {

            Exception error = null;
            object[] built = null;
            using var done = new ManualResetEventSlim();
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() =>
            {
                try
                {
                    var app = Assert.IsType<App>(Xamarin.Forms.Application.Current);
                    Assert.True(app.Resources.TryGetValue("TextPrimary", out _));
                    built = new object[] { new UpdateAppPage(), new MessageButtonBackdropPage(), new TitleLabelNew() };
                }
                catch (Exception e)
                {
                    error = e;
                }
                finally
                {
                    done.Set();
                }
            });

            Assert.True(done.Wait(TimeSpan.FromSeconds(60)));
            Assert.Null(error);
            Assert.All(built, Assert.NotNull);
        }
    }
}
