/*
 * Application-level dependency setup on top of the core composition root. It adds platform service
 * and navigation registrations through overrides and backs the container with Splat's locator.
 * Initialize then resolves the navigation manager to check network access and forces creation of
 * every queued singleton.
 */
using Galralio.Core.IoC;
using Galralio.Core.IoC.Base;
using Galralio.Services.Dialogs;
using Galralio.Services.FileProvider;
using Galralio.Services.Network;
using Galralio.Services.Permissions;
using Galralio.Services.ResourcesProvider;
using Galralio.Services.Settings;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.FileProvider;
using Galralio.Core.Services.Network;
using Galralio.Core.Services.Permissions;
using Galralio.Core.Services.Settings;
using Galralio.Navigation;
using Galralio.Core.Navigation.Overlay;
using Splat;
using Galralio.Core.Common;
using Galralio.Core.Navigation;
using Galralio.Common.Helpers;

namespace Galralio.IoC
{
    public class CompositionRoot : CoreCompositionRoot
    {
        public override void Initialize()
        {
            // IsInitialized stays false for the whole sequence and becomes true only after the
            // last step. If any step throws, it remains false.
            CoreCompositionRoot.IsInitialized = false;

            base.Initialize();

            DisplayHelper.Init();
            RegistrationViews.Register(typeof(CompositionRoot));
            
            // Resolving a lazy singleton builds it on first access. The null-conditional call
            // skips the network check when no INavigationManager is registered.
            BaseCompositionRoot.Container.Resolve<INavigationManager>()?.CheckNetworkAccess();
            // Eagerly creates any types queued through RegisterSingleton, so failures in their
            // constructors surface here during startup.
            BaseCompositionRoot.Container.ResolveAllSingletons();

            CoreCompositionRoot.IsInitialized = true;
        }

        /// <summary>
        /// Uses Splat's global locator for both reading and registering, so these registrations are
        /// shared with anything else that uses Locator.
        /// </summary>
        protected override IIoCProvider ProduceProvider()
        {
            return new IoCProvider(Locator.Current, Locator.CurrentMutable);
        }

        /// <summary>
        /// Each service here is created only when it is first resolved, and later resolves return
        /// that one instance.
        /// </summary>
        protected override void RegisterServices()
        {
            base.RegisterServices();

            BaseCompositionRoot.Container.RegisterLazySingleton<IDialogsService, DialogsService>();
            BaseCompositionRoot.Container.RegisterLazySingleton<IFileProvider, FileProvider>();
            BaseCompositionRoot.Container.RegisterLazySingleton<IFilePickerProvider, FilePickerProvider>();
            BaseCompositionRoot.Container.RegisterLazySingleton<IPermissionsHelper, PermissionsHelper>();
            BaseCompositionRoot.Container.RegisterLazySingleton<ISettingsService, SettingsService>();
            BaseCompositionRoot.Container.RegisterLazySingleton<INetworkService, NetworkService>();
            BaseCompositionRoot.Container.RegisterLazySingleton<IColorProvider, ColorProvider>();
            BaseCompositionRoot.Container.RegisterLazySingleton<IResourceProvider, ResourceProvider>();
        }

        /// <summary>
        /// The router, navigation manager and overlay presenter are registered the same lazy way,
        /// one instance each.
        /// </summary>
        protected override void RegisterNavigationManager()
        {
            BaseCompositionRoot.Container.RegisterLazySingleton<INavigationRouter, NavigationRouter>();
            BaseCompositionRoot.Container.RegisterLazySingleton<INavigationManager, NavigationManager>();
            BaseCompositionRoot.Container.RegisterLazySingleton<IOverlayPresenter, OverlayPresenter>();
        }
    }
}
