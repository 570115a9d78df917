/*
 * Xamarin.Forms application root that sets up the app and reacts to its lifecycle. The constructor
 * turns off Android page appearing and disappearing events on resume and pause, sets the culture,
 * registers a licence, builds the XAML components and then the dependency container. OnStart
 * starts crash and analytics reporting once, picks the app theme from a feature toggle, clears the
 * cache and adds session parameters for analytics. A static subject tracks whether the app is in
 * the foreground: OnStart and OnResume push true, and OnSleep pushes false. Incoming links go to
 * the navigation manager first, and some unhandled ones are opened outside the app.
 */
using System;
using System.Globalization;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Logger;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using static Galralio.Core.HProvider;
using Galralio.Core.IoC.Base;
using Galralio.Core.Navigation;
using Galralio.Core.Services;
using Galralio.Core.Services.FileProvider;
using Galralio.Core.Services.Settings;
using Galralio.IoC;
using Galralio.Plugin.PlatformHelper;
using Galralio.Views.Base;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Serilog;
using Syncfusion.Licensing;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific.AppCompat;
using Application = Xamarin.Forms.Application;

namespace Galralio
{
    public partial class App : Application
    {
        /// <summary>
        /// Starts at false, so anything that subscribes before OnStart sees false; being a
        /// BehaviorSubject, each new subscriber gets the latest value at once.
        /// </summary>
        private static readonly BehaviorSubject<bool> IsAppResumeSubject = new(false);

        private readonly ILogger logger;

        public App()
        {
            // On Android, pages raise no Appearing on resume and no Disappearing on pause;
            // app-level resume state comes from OnResume and OnSleep through IsAppResumeSubject.
            On<Android>()
                .SendAppearingEventOnResume(false)
                .SendDisappearingEventOnPause(false);

            logger = this.Logger();
            logger.InformationEx("Forms ctor");

            // AsObservable hides the subject, so outside code can only subscribe and cannot push
            // values.
            IsAppResumeObservable = IsAppResumeSubject.AsObservable();

            // Runs before InitializeComponent and before the container is built, so everything
            // created there already uses Constants.Culture.
            SetCulture();

            SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");

            InitializeComponent();

            // Must run before OnStart and before any link request, because both resolve services
            // from CompositionRoot.Container.
            new CompositionRoot().Initialize();
        }

        public static IObservable<bool> IsAppResumeObservable { get; private set; }

        public static BaseContentPage CurrentPage { get; set; }

        public void AppLinkRequest(Uri uri)
        {
            OnAppLinkRequestReceived(uri);
        }

        /// <summary>
        /// Sets both the UI culture and the formatting culture on the current thread. For new
        /// threads only the default UI culture is set; their formatting culture is left as it was.
        /// </summary>
        private void SetCulture()
        {
            var culture = Constants.Culture;
            CultureInfo.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            Thread.CurrentThread.CurrentCulture = culture;
        }

        protected override void OnStart()
        {
            logger.InformationEx("Forms Start");
            // Stops the reporting SDK from being started a second time if OnStart runs again.
            if (!AppCenter.Configured)
            {
                AppCenter.LogLevel = LogLevel.Verbose;
                // Crash reports carry the most recent log file as an attachment.
                Crashes.GetErrorAttachments = LoggerConfig.GetLastLogFileAttachment;
                AppCenter.Start(
                    "android=YOUR_ANDROID_APP_SECRET;ios=YOUR_IOS_APP_SECRET",
                    typeof(Crashes),
                    typeof(Analytics));
            }

            // Reads the "dark_theme" feature toggle from the user info, with false as the default.
            var isEnableDarkTheme = (CompositionRoot.Container.Resolve<ISettingsService>()?.UserInfo)
                .FeatureToggle("dark_theme", false);
            Log.Logger.Information(
                $"Dark Theme Toggle: {isEnableDarkTheme}. Essentials theme: {AppInfo.RequestedTheme}");
            if (isEnableDarkTheme)
            {
                Current.RequestedThemeChanged += (_, args) =>
                {
                    Log.Logger.Information(
                        $"RequestedThemeChanged: Essentials theme: {AppInfo.RequestedTheme}. Args: {args.RequestedTheme}");
                };
                // With the toggle on, the saved theme is applied exactly as stored.
                Shared.UserAppTheme = Shared.SavedAppTheme;
            }
            else
            {
                // With the toggle off, a saved Dark theme is kept and any other saved value
                // becomes Light.
                Shared.UserAppTheme = Shared.SavedAppTheme == HOSAppTheme.Dark ? HOSAppTheme.Dark : HOSAppTheme.Light;
            }

            IsAppResumeSubject.OnNext(true);

            // The cache clear is not awaited, so OnStart goes on before it finishes.
            CompositionRoot.Container.Resolve<IFileProvider>()?.ClearCacheDir(true).FireAndForget();

            Log.Logger.AppInformation();

            AddAdjustCallbacks();
        }

        protected override void OnSleep()
        {
            logger.InformationEx("OnSleep");
            IsAppResumeSubject.OnNext(false);
        }

        protected override void OnResume()
        {
            logger.InformationEx("OnResume");
            IsAppResumeSubject.OnNext(true);
        }

        protected override void OnAppLinkRequestReceived(Uri uri)
        {
            Log.Logger.WithTag(nameof(OnAppLinkRequestReceived)).InformationEx($"Uri: {uri}");
            if (uri == null)
            {
                return;
            }

            bool handled = false;

            try
            {
                handled = CompositionRoot.Container.Resolve<INavigationManager>()
                    .NavigateToLink(uri);
            }
            catch (Exception e)
            {
                Log.Logger.Error(e);
            }

            if (!handled
                && !uri.Scheme.Equals("galralio", StringComparison.InvariantCultureIgnoreCase)
                && !uri.AbsolutePath.Contains("/application", StringComparison.InvariantCultureIgnoreCase))
            {
                // The launch runs on the main thread and is not awaited. An error from the
                // launcher is logged, not rethrown.
                MainThread.InvokeOnMainThreadAsync(async () =>
                    {
                        try
                        {
                            await FixedLauncher.OpenAsync(uri);
                        }
                        catch (Exception e)
                        {
                            Log.Logger.Error(e);
                        }
                    })
                    .FireAndForget();
            }
        }

        /// <summary>
        /// Adds the installation and device IDs as analytics session callback parameters. Any
        /// exception is logged and startup goes on.
        /// </summary>
        private void AddAdjustCallbacks()
        {
            var adjustService = CompositionRoot.Container.Resolve<IAdjustAnalyticsService>();

            var settings = CompositionRoot.Container.Resolve<ISettingsService>();
            var installationId = settings.InstallationId;
            var deviceId = settings.DeviceId;
            try
            {
                adjustService.AddSessionCallbackParameter("InstallationId", installationId);
                adjustService.AddSessionCallbackParameter("DeviceId", deviceId);
            }
            catch (Exception e)
            {
                logger.Error(e.ToString());
            }
        }
    }
}
