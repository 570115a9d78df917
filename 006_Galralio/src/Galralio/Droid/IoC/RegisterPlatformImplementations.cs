/*
 * Binds each platform service interface used by the shared core to its Android implementation in
 * the supplied container, so core code resolves these services by interface alone. Init must run
 * before anything resolves them, and most bindings are lazy singletons created on first request.
 */
using Galralio.Core.IoC.Base;
using Galralio.Core.Services.Platform;
using Galralio.Core.Services.Platform.InAppPurchase;
using Galralio.Droid.Services;
using Galralio.Core.Analytics.Interfaces;

namespace Galralio.Droid.IoC
{
    public static class RegisterPlatformImplementations
    {
        public static void Init(IIoCProvider container)
        {
            // Factory registrations hand back the existing Instance rather than letting the
            // container construct the type.
            container.RegisterLazySingleton<IPlatformDisplayHelper>(() => PlatformDisplayHelper.Instance);
            container.RegisterLazySingleton<IPlatformSystemNavigationService, SystemNavigationService>();
            container.RegisterLazySingleton<IPlatformFileHelper, FileHelper>();
            container.RegisterLazySingleton<IPlatformHelper, PlatformHelper>();
            container.RegisterLazySingleton<IAppVersionService, AppVersionService>();
            container.RegisterLazySingleton<IKeyboardHelper, KeyboardHelper>();
            container.RegisterLazySingleton<INotificationsHelper, NotificationsHelper>();
            // Uses RegisterSingleton, unlike the lazy registrations around it.
            container.RegisterSingleton<IPlatformInAppPurchase, InAppPurchaseService>();
            container.RegisterLazySingleton<ICookiesHelper>(() => CookiesHelper.Instance);
            container.RegisterLazySingleton<IPlatformImageCache, ImageCache>();
            container.RegisterLazySingleton<IAdjustAnalyticsService, AdjustAnalyticsService>();
            container.RegisterLazySingleton<IBackupService, BackupService>();
            container.RegisterLazySingleton<ISecureStorageService, SecureStorageService>();
            container.RegisterLazySingleton<ILantaRoService, LantaRoService>();
            container.RegisterLazySingleton<IAppReviewService, AppReviewService>();
            container.RegisterLazySingleton<INetworkHelper, NetworkHelper>();
            container.RegisterLazySingleton<IPlatformDateTimeHelper, PlatformDateTimeHelper>();
        }
    }
}
