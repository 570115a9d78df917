using System.Runtime.ExceptionServices;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using Com.Adjust.Sdk;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.IoC.Base;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Services.Platform;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Search.Items;
using Galralio.Droid.Effects;
using Galralio.Droid.Renderers;
using Galralio.Droid.Views.Controls.CarAdverts.Holders;
using Galralio.Droid.Views.Controls.ImageViewer.Holders;
using Galralio.Views.Controls;
using RU.Lantaro.Pub.Sdk;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Galralio.Tests
{
    [Collection("App")]
    public class PlatformTests
    {
        private readonly AppFixture _app;

        public PlatformTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// Job 19: after the app has started, the host's registrar gives the head's renderers for
        /// part 004's elements and its platform effect for the routed name, and the head's native
        /// adverts list fills its RecyclerView from the bound items, also when one is added off the
        /// main loop.
        /// </summary>
        [Fact]
        public void HeadRenderersAndEffectsAreRegisteredAndAdvertsListFillsOnMainLoop()
        {
            Assert.Equal(typeof(CarAdvertsListViewRenderer), Registrar.Registered.GetHandlerType(typeof(CarAdvertsListView)));
            Assert.Equal(typeof(BlurImageRenderer), Registrar.Registered.GetHandlerType(typeof(BlurImage)));
            Assert.IsType<BorderEffectPlatform>(Effect.Resolve("Galralio.Effects.BorderEffect"));

            var adverts = new CarAdvertsViewModel(new ISearchResultItemViewModel[]
            {
                new SearchResultItemViewModel(new CarModelDto { Id = 1, Name = "Lada Vesta" }),
                new SearchResultItemViewModel(new CarModelDto { Id = 2, Name = "Kia Rio" })
            });
            var renderer = OnMainLoop(() =>
            {
                var list = new CarAdvertsListView { CarAdverts = adverts };
                return Assert.IsType<CarAdvertsListViewRenderer>(Platform.CreateRendererWithContext(list, _app.Activity));
            });
            Assert.Equal(2, OnMainLoop(() => Holders(renderer).Count));

            adverts.Items.Add(new SearchResultItemViewModel(new CarModelDto { Id = 3, Name = "Skoda Rapid" }));

            var titles = OnMainLoop(() => Holders(renderer)
                .Select(h => Assert.IsType<CarAdvertNewSmallViewHolder>(h).ItemView.FindViewById<TextView>(Droid.Resource.Id.titleTextView).Text)
                .ToList());
            Assert.Equal(3, titles.Count);
            Assert.StartsWith("Lada Vesta", titles[0]);
            Assert.StartsWith("Kia Rio", titles[1]);
            Assert.StartsWith("Skoda Rapid", titles[2]);
        }

        /// <summary>
        /// A photo of the photo viewer that can't be loaded (the server has none at its address)
        /// takes the page's loading spinner away.
        /// </summary>
        [Fact]
        public void PhotoViewerPageHidesItsSpinnerWhenThePhotoFailsToLoad()
        {
            var spinner = OnMainLoop(() =>
            {
                var parent = new FrameLayout(_app.Activity);
                var view = Android.Views.LayoutInflater.From(_app.Activity).Inflate(Droid.Resource.Layout.ImageViewerViewHolderLayout, parent, false);
                new ImageViewerViewHolder(view, parent).ImageSource = _app.ServerHost + "photos/none.jpg";
                return view.FindViewById<Android.Widget.ProgressBar>(Droid.Resource.Id.LoadingProgressBar);
            });
            Assert.True(SpinWait.SpinUntil(() => OnMainLoop(() => spinner.Visibility) == Android.Views.ViewStates.Gone, TimeSpan.FromSeconds(30)));
        }

        /// <summary>
        /// Job 20: the head's SDK services as the app registers them reach the bindings and come
        /// back: the Adjust session holds the ids the app added when it started, and an id once the
        /// activity has resumed; the partner SDK keeps the property the app sets for a campaign and
        /// answers a started campaign through the head's listener; the blur call of the
        /// blurred-image renderer puts the blurred bitmap into its view.
        /// </summary>
        [Fact]
        public void SdkBindingsAreCalledFromTheHeadServices()
        {
            var settings = BaseCompositionRoot.Container.Resolve<ISettingsService>();
            var adjust = BaseCompositionRoot.Container.Resolve<IAdjustAnalyticsService>();
            Assert.Equal(settings.InstallationId, Adjust.SessionCallbackParameters["InstallationId"]);
            Assert.Equal(settings.DeviceId, Adjust.SessionCallbackParameters["DeviceId"]);
            Assert.False(string.IsNullOrEmpty(adjust.AdjustId));

            var lantaRo = BaseCompositionRoot.Container.Resolve<ILantaRoService>();
            lantaRo.SetProperties(new Dictionary<string, object> { { "GalralioUserIdUXF", 42 } });
            Assert.Equal("42", LantaRo.Instance.Sdk.Properties["GalralioUserIdUXF"]);

            // The SDK answers through the listener the head set it up with; it logs to the device log.
            var deviceLog = new StringWriter();
            var stderr = Console.Error;
            Console.SetError(TextWriter.Synchronized(deviceLog));
            try
            {
                lantaRo.StartCampaign("search");
            }
            finally
            {
                Console.SetError(stderr);
            }

            Assert.Contains("startCampaign search", deviceLog.ToString());

            var blurred = OnMainLoop(() =>
            {
                var image = new BlurImageRenderer(_app.Activity);
                var loaded = new BitmapDrawable(_app.Activity.Resources, Bitmap.CreateBitmap(40, 20, Bitmap.Config.Argb8888));
                new BlurImageRenderer.BlurTarget(image).OnResourceReady(loaded, null);
                return Assert.IsType<BitmapDrawable>(image.Drawable).Bitmap;
            });
            Assert.Equal(20, blurred.Width);
            Assert.Equal(10, blurred.Height);
        }

        private static List<object> Holders(CarAdvertsListViewRenderer renderer)
        {
            var holders = new List<object>();
            renderer.ForEachViewHolder(holders.Add);
            return holders;
        }

        private static T OnMainLoop<T>(Func<T> work)
        {
            T result = default;
            Exception error = null;
            using var done = new ManualResetEventSlim();
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() =>
            {
                try
                {
                    result = work();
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
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }

            return result;
        }
    }
}
