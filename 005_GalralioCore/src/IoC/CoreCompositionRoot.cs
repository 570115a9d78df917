/*
 * Registers the shared services, managers, Refit API clients, background tasks and periodic tasks
 * on top of BaseCompositionRoot, leaving the provider and navigation to a derived root. Each Refit
 * client is registered as a factory that calls GetApi, which pulls the HttpClient and Refit
 * settings from the registered IHttpClientManager. That manager is registered in RegisterManagers,
 * which BaseCompositionRoot.Initialize runs before RegisterRefitServices, so it is present by the
 * time any API factory can run.
 */
using Refit;
using System.Net.Http;
using Galralio.Core.Managers.Account;
using Galralio.Core.Managers.DorviraPrePublish;
using Galralio.Core.Managers.Check;
using Galralio.Core.Managers.Client;
using Galralio.Core.Managers.Clickstream;
using Galralio.Core.Managers.Common;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Managers.EcoOffer;
using Galralio.Core.Managers.Favorite;
using Galralio.Core.Managers.FileBinary;
using Galralio.Core.Managers.Filters;
using Galralio.Core.Managers.Garage;
using Galralio.Core.Managers.HttpClient;
using Galralio.Core.Managers.Image;
using Galralio.Core.Managers.InAppCommunications;
using Galralio.Core.Managers.Market;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Managers.MyAccount;
using Galralio.Core.Managers.Notifications;
using Galralio.Core.Managers.Payment;
using Galralio.Core.Managers.Posting;
using Galralio.Core.Managers.PromoCodes;
using Galralio.Core.Managers.Services;
using Galralio.Core.Managers.Settings;
using Galralio.Core.Managers.ResellerSchool;
using Galralio.Core.Managers.Tariffs;
using Galralio.Core.Navigation;
using Galralio.Core.Managers.Recommender;
using Galralio.Core.Enums;
using Galralio.Core.Managers.Auction;
using Galralio.Core.Managers.Search;
using Galralio.Core.Services.Account;
using Galralio.Core.Services.BackgroundTask;
using Galralio.Core.Services.BackgroundTask.Interfaces;
using Galralio.Core.Services.Cache;
using Galralio.Core.Services.ChecksInfo;
using Galralio.Core.Services.Gateway;
using Galralio.Core.Services.Http;
using Galralio.Core.Services.Http.Api;
using Galralio.Core.Services.Http.Interfaces;
using Galralio.Core.Services.InAppCommunications;
using Galralio.Core.Services.PeriodicTasks;
using Galralio.Core.Services.Platform;
using Galralio.Core.Services.Rights;
using Galralio.Core.Services.SignalR;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.TrialPeriodState;
using Galralio.Core.Services.UnAuthorization;
using Galralio.Core.ViewModels.Main;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Core.IoC.Base;
using Galralio.Core.Navigation.ViewModelLoader;

namespace Galralio.Core.IoC
{
    /// <summary>
    /// Still abstract because ProduceProvider and RegisterNavigationManager are not implemented
    /// here; a derived class must supply both.
    /// </summary>
    public abstract class CoreCompositionRoot : BaseCompositionRoot
    {
        /// <summary>
        /// Static, so it describes the one shared Container rather than an instance. This class
        /// only resets it to false, and the protected setter leaves setting it to derived roots.
        /// </summary>
        public static bool IsInitialized { get; protected set; }

        public override void Initialize()
        {
            // Reset before registration starts, so a repeated Initialize reports not-initialized
            // until a derived root sets the flag again.
            IsInitialized = false;

            base.Initialize();
        }

        /// <summary>
        /// Most entries map an interface to its implementation. TrialPeriodStateService,
        /// NotificationViewModel and BuyTariffsActions are registered by concrete type only, so
        /// consumers must resolve those classes directly.
        /// </summary>
        protected override void RegisterServices()
        {
            Container.RegisterLazySingleton<ITimeService, TimeService>();
            Container.RegisterLazySingleton<IViewModelLoaderService, ViewModelLoaderService>();
            Container.RegisterLazySingleton<TrialPeriodStateService>();
            Container.RegisterLazySingleton<IAuthorizationService, AuthorizationService>();
            Container.RegisterLazySingleton<IChecksInfoService, ChecksInfoService>();
            Container.RegisterLazySingleton<IAccountUpdatesService, AccountUpdatesService>();
            Container.RegisterLazySingleton<IRightsService, RightsService>();
            Container.RegisterLazySingleton<IUnAuthorizationService, UnAuthorizationService>();
            Container.RegisterLazySingleton<IHttpService, HttpService>();
            Container.RegisterLazySingleton<IDorviraHttpService, DorviraHttpService>();
            // The only entry in this method registered with RegisterSingleton instead of
            // RegisterLazySingleton.
            Container.RegisterSingleton<ICacheService, CacheService>();
            Container.RegisterLazySingleton<ISignalrService, SignalrService>();
            Container.RegisterLazySingleton<IClickstreamHttpService, ClickstreamHttpService>();
            Container.RegisterLazySingleton<IInAppCommunicationsService, InAppCommunicationsService>();
            Container.RegisterLazySingleton<NotificationViewModel>();
            Container.RegisterLazySingleton<BuyTariffsActions>();
            Container.RegisterLazySingleton<ITooltipService, TooltipService>();
        }

        /// <summary>
        /// The IHttpClientManager registered here is what GetApi resolves for every Refit client.
        /// ICommonGateway, from the Services.Gateway namespace, is also registered in this step.
        /// </summary>
        protected override void RegisterManagers()
        {
            Container.RegisterLazySingleton<IAccountManager, AccountManager>();
            Container.RegisterLazySingleton<IPaymentManager, PaymentManager>();
            Container.RegisterLazySingleton<IClientManager, ClientManager>();
            Container.RegisterLazySingleton<ICommonManager, CommonManager>();
            Container.RegisterLazySingleton<ISearchManager, SearchManager>();
            Container.RegisterLazySingleton<IPostingManager, PostingManager>();
            Container.RegisterLazySingleton<IMarketManager, MarketManager>();
            Container.RegisterLazySingleton<IFileBinaryManager, FileBinaryManager>();
            Container.RegisterLazySingleton<IFavoriteManager, FavoriteManager>();
            Container.RegisterLazySingleton<IDictionaryManager, DictionaryManager>();
            Container.RegisterLazySingleton<IImageManager, ImageManager>();
            Container.RegisterLazySingleton<ICheckManager, CheckManager>();
            Container.RegisterLazySingleton<ISettingsManager, SettingsManager>();
            Container.RegisterLazySingleton<IHttpClientManager, HttpClientManager>();
            Container.RegisterLazySingleton<IMobileManager, MobileManager>();
            Container.RegisterLazySingleton<IPromoCodesManager, PromoCodesManager>();
            Container.RegisterLazySingleton<INotificationsManager, NotificationsManager>();
            Container.RegisterLazySingleton<IFiltersManager, FiltersManager>();
            Container.RegisterLazySingleton<IAuctionManager, AuctionManager>();
            Container.RegisterLazySingleton<IClickstreamManager, ClickstreamManager>();
            Container.RegisterLazySingleton<ICommonGateway, CommonGateway>();
            Container.RegisterLazySingleton<IInAppCommunicationsManager, InAppCommunicationsManager>();
            Container.RegisterLazySingleton<IServicesManager, ServicesManager>();
            Container.RegisterLazySingleton<IGarageManager, GarageManager>();
            Container.RegisterLazySingleton<IResellerSchoolManager, ResellerSchoolManager>();
            Container.RegisterLazySingleton<ITariffsManager, TariffsManager>();
            Container.RegisterLazySingleton<IEcoOfferManager, EcoOfferManager>();
            Container.RegisterLazySingleton<IRecommenderManager, RecommenderManager>();
            Container.RegisterLazySingleton<IMyAccountManager, MyAccountManager>();
            Container.RegisterLazySingleton<IDorviraPrePublishManager, DorviraPrePublishManager>();
        }

        /// <summary>
        /// Each API interface gets a factory instead of an implementation type, and the factory
        /// calls GetApi, so the container builds the Refit client through that factory rather than
        /// here. Every entry uses TypeHttpClient.Default except IClickstreamApi.
        /// </summary>
        protected override void RegisterRefitServices()
        {
            Container.RegisterLazySingleton<IClientApi>(() => GetApi<IClientApi>());
            Container.RegisterLazySingleton<IAccountApi>(() => GetApi<IAccountApi>());
            Container.RegisterLazySingleton<IPaymentApi>(() => GetApi<IPaymentApi>());
            Container.RegisterLazySingleton<ICommonApi>(() => GetApi<ICommonApi>());
            Container.RegisterLazySingleton<ISearchApi>(() => GetApi<ISearchApi>());
            Container.RegisterLazySingleton<IPostingApi>(() => GetApi<IPostingApi>());
            Container.RegisterLazySingleton<IMarketApi>(() => GetApi<IMarketApi>());
            Container.RegisterLazySingleton<IFileBinaryApi>(() => GetApi<IFileBinaryApi>());
            Container.RegisterLazySingleton<IFavoriteApi>(() => GetApi<IFavoriteApi>());
            Container.RegisterLazySingleton<IImageApi>(() => GetApi<IImageApi>());
            Container.RegisterLazySingleton<ICheckApi>(() => GetApi<ICheckApi>());
            Container.RegisterLazySingleton<IMobileApi>(() => GetApi<IMobileApi>());
            Container.RegisterLazySingleton<ISettingsApi>(() => GetApi<ISettingsApi>());
            Container.RegisterLazySingleton<IPromoCodesApi>(() => GetApi<IPromoCodesApi>());
            Container.RegisterLazySingleton<INotificationsApi>(() => GetApi<INotificationsApi>());
            Container.RegisterLazySingleton<IAuctionApi>(() => GetApi<IAuctionApi>());
            Container.RegisterLazySingleton<IFilterApi>(() => GetApi<IFilterApi>());
            // Asks IHttpClientManager for the Clickstream client and its settings instead of the
            // default ones.
            Container.RegisterLazySingleton<IClickstreamApi>(() => GetApi<IClickstreamApi>(TypeHttpClient.Clickstream));
            Container.RegisterLazySingleton<IStoryApi>(() => GetApi<IStoryApi>());
            Container.RegisterLazySingleton<IServicesApi>(() => GetApi<IServicesApi>());
            Container.RegisterLazySingleton<IGarageApi>(() => GetApi<IGarageApi>());
            Container.RegisterLazySingleton<IResellerSchoolApi>(() => GetApi<IResellerSchoolApi>());
            Container.RegisterLazySingleton<ITariffsApi>(() => GetApi<ITariffsApi>());
            Container.RegisterLazySingleton<IDorviraOfferApi>(() => GetApi<IDorviraOfferApi>());
            Container.RegisterLazySingleton<IRecommenderApi>(() => GetApi<IRecommenderApi>());
            Container.RegisterLazySingleton<IMyAccountApi>(() => GetApi<IMyAccountApi>());
            Container.RegisterLazySingleton<IDorviraPrePublishApi>(() => GetApi<IDorviraPrePublishApi>());
        }

        protected override void RegisterBackgroundTasks()
        {
            // Registers both tasks against their interfaces; the base call is empty in
            // BaseCompositionRoot.
            base.RegisterBackgroundTasks();
            Container.RegisterLazySingleton<IUpdatesBackgroundTask, CheckUpdatesBackgroundTask>();
            Container.RegisterLazySingleton<ICheckNewCarsBackgroundTask, CheckNewCarsBackgroundTask>();
        }

        protected override void RegisterPeriodicTasks()
        {
            // Both periodic tasks are registered by concrete type, so they are resolved as
            // TrackingPermissionPeriodicTasks and FreeTariffPeriodicTasks directly.
            base.RegisterPeriodicTasks();
            Container.RegisterLazySingleton<TrackingPermissionPeriodicTasks>();
            Container.RegisterLazySingleton<FreeTariffPeriodicTasks>();
        }

        /// <summary>
        /// Creates a Refit implementation of the TService interface bound to the HttpClient chosen
        /// by typeHttpClient. Each call builds a new client, so sharing comes only from the
        /// lazy-singleton registrations above. It reads the static Container, so it works only
        /// after Initialize has assigned it and IHttpClientManager is registered.
        /// </summary>
        internal static TService GetApi<TService>(TypeHttpClient typeHttpClient = TypeHttpClient.Default)
        {
            // Resolved on each call rather than cached, so it uses whatever IHttpClientManager the
            // container holds when the factory runs.
            var httpClientManager = Container.Resolve<IHttpClientManager>();
            // The same typeHttpClient selects both the HttpClient and its Refit settings, so the
            // client and its settings always belong to one client type.
            var httpClient = httpClientManager.GetHttpClient(typeHttpClient);
            var refitSettings = httpClientManager.GetRefitSettingsForClient(typeHttpClient);
            // RestService.For generates the interface implementation from its Refit attributes and
            // sends requests through the given HttpClient.
            return RestService.For<TService>(httpClient, refitSettings);
        }
    }
}
