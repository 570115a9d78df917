/*
 * Routes the app between screens. The constructor stores its services and registers the bottom
 * tabs. Initialize then reacts to authorization changes by choosing onboarding, a permission
 * prompt, the welcome page or the default tab. Most public members are thin wrappers: they either
 * push a page through NavigateAsync or show an overlay through Overlay.Show and await GetResult
 * for the user's answer. Deep links enter through NavigateToLink and wait on
 * InitTaskCompletionSource. A successful tab navigation completes it with true, and
 * ShowWelcomePageAsync completes it with false and then replaces it. Several entry points check
 * UserInfo or NeedBaseTariff first and show the payment landing page instead.
 */
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core;
using Galralio.Core.Analytics;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Logger;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Account;
using Galralio.Core.Managers.Check;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Managers.ResellerSchool;
using Galralio.Core.Managers.Services;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.Dto.Auction;
using Galralio.Core.Models.Dto.Check;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Dto.Favorite;
using Galralio.Core.Models.Dto.Garage;
using Galralio.Core.Models.Dto.PostponedPublication;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Models.RestResponses.Common;
using Galralio.Core.Models.RestResponses.Games;
using Galralio.Core.Models.RestResponses.Garage;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.Models.RestResponses.Payment;
using Galralio.Core.Models.RestResponses.Services;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Overlay;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Parameters.Garage;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Navigation.Results.Garage;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Gateway;
using Galralio.Core.Services.Network;
using Galralio.Core.Services.Permissions;
using Galralio.Core.Services.Platform;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.AccessRequest;
using Galralio.Core.ViewModels.AppInfo;
using Galralio.Core.ViewModels.Authorization;
using Galralio.Core.ViewModels.Authorization.Popups;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Checks.Advert;
using Galralio.Core.ViewModels.Checks.Car;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Common.Filters;
using Galralio.Core.ViewModels.Favorite;
using Galralio.Core.ViewModels.Garage;
using Galralio.Core.ViewModels.Garage.AddMyCar;
using Galralio.Core.ViewModels.Garage.MyGoals;
using Galralio.Core.ViewModels.Garage.Popups;
using Galralio.Core.ViewModels.Games.WheelFortune;
using Galralio.Core.ViewModels.Home;
using Galralio.Core.ViewModels.Input;
using Galralio.Core.ViewModels.Market;
using Galralio.Core.ViewModels.Popups;
using Galralio.Core.ViewModels.PopupsViewModel;
using Galralio.Core.ViewModels.PostponedPublication;
using Galralio.Core.ViewModels.Purchase;
using Galralio.Core.ViewModels.Recommendations;
using Galralio.Core.ViewModels.SelectionList;
using Galralio.Core.ViewModels.Search;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Core.ViewModels.Search.Filter.Popups;
using Galralio.Core.ViewModels.Search.Items;
using Galralio.Core.ViewModels.Search.MySearches;
using Galralio.Core.ViewModels.Search.Settings;
using Galralio.Core.ViewModels.Services;
using Galralio.Core.ViewModels.Settings;
using Galralio.Core.ViewModels.Story;
using Galralio.Core.ViewModels.Subscriptions;
using Galralio.Core.ViewModels.Support;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Core.ViewModels.Tariffs.EcoOffer;
using Galralio.Core.ViewModels.Tariffs.Items;
using Galralio.Core.ViewModels.Training;
using Galralio.Core.ViewModels.Welcome;
using Microsoft.AppCenter.Analytics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Galralio.Navigation
{
    /// <summary>
    /// Extends the base navigation manager with app-specific screens, and overrides tab navigation
    /// and the popup and evaluation overlays.
    /// </summary>
    public class NavigationManager : BaseNavigationManager, INavigationManager
    {
        private readonly IAccountManager _accountManager;
        private readonly IDialogsService _dialogsService;
        private readonly IAuthorizationService _authorizationService;
        private readonly IMobileManager _mobileManager;
        private readonly IPermissionsHelper _permissionsHelper;
        private readonly ISettingsService _settingsService;
        private readonly INetworkService _networkService;
        private readonly IResellerSchoolManager _resellerSchoolManager;
        
        /// <summary>
        /// Every dependency is injected. Services used by only a few methods (IServicesManager,
        /// ICommonGateway) are resolved from BaseCompositionRoot.Container at call time instead.
        /// </summary>
        public NavigationManager(
            IAuthorizationService authorizationService,
            ISettingsService settingsService,
            IOverlayPresenter overlayPresenter,
            IMobileManager mobileManager,
            IPermissionsHelper permissionsHelper,
            IDialogsService dialogsService,
            IAccountManager accountManager,
            INetworkService networkService, 
            IResellerSchoolManager resellerSchoolManager)
        {
            _authorizationService = authorizationService;
            _mobileManager = mobileManager;
            _settingsService = settingsService;
            // Overlay is a get-only property, so the presenter assigned here is the one every
            // overlay method uses for the lifetime of this manager.
            Overlay = overlayPresenter;
            _permissionsHelper = permissionsHelper;
            _dialogsService = dialogsService;
            _accountManager = accountManager;
            _networkService = networkService;
            _resellerSchoolManager = resellerSchoolManager;

            // Tabs are registered in the constructor so that the tab-to-view-model map is filled
            // before Initialize or any deep link can call NavigateToTabbedPageAsync.
            RegisterTabs();
        }

        public IOverlayPresenter Overlay { get; }

        /// <summary>
        /// Hooks startup navigation to the authorization stream. Each call adds a new subscription,
        /// and CheckNetworkAccess is one caller.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // SkipWhile drops the leading false values, so nothing happens until the first true
            // arrives. After that, every value, including a later false from a logout, runs the
            // handler.
            _authorizationService
                .AuthorisedUserObservable
                .SkipWhile(a => !a)
                .Subscribe(
                    async isAuthorized =>
                    {
                        // The handler is an async lambda passed to Subscribe, so the observable
                        // cannot see its exceptions. This try/catch logs any exception thrown
                        // after a first await instead of losing it.
                        try
                        {
                        if (isAuthorized)
                        {
                            // A real sign-in clears demo mode before any screen is chosen, so the
                            // screens pushed below do not run as demo access.
                            _settingsService.IsDemoAccess = false;

                            var flags = await _mobileManager.GetFlags();

                            var onboarding = _settingsService.OnboardingStep;

                            // Onboarding wins when the server flag is explicitly true (a null flag
                            // counts as no) or when a saved onboarding step is not blank. The
                            // saved step lets an interrupted onboarding resume even if the server
                            // no longer asks for it.
                            if (flags.ShowOnboarding == true || !string.IsNullOrWhiteSpace(onboarding))
                            {
                                // IsOnboarding is set before the welcome steps are pushed, so that
                                // page sees the flag as soon as it opens.
                                _settingsService.IsOnboarding = true;
                                await NavigateAsync<WelcomeStepsPageViewModel>(NavigationType.Push);
                            }
                            else
                            {
                                // Permission screens appear only until
                                // IsPermissionsAccessRequested is set. Each missing permission
                                // pushes its screen and returns without calling
                                // StartNavigationAsync, so the main tabs are not opened from this
                                // path.
                                if (!_settingsService.IsPermissionsAccessRequested)
                                {
                                    // The push check is skipped where push services are
                                    // unavailable. The && short-circuits, so
                                    // CheckPushNotificationsAsync is not awaited at all in that
                                    // case.
                                    if (HProvider.Shared.IsPushServicesAvailable &&
                                        !await _permissionsHelper.CheckPushNotificationsAsync())
                                    {
                                        await NavigateAsync<SwitchOnNotificationPageViewModel>(NavigationType.Push);
                                        return;
                                    }

                                    // This line is reached only after the push check passed or was
                                    // skipped, and it reports push as enabled to the backend
                                    // before the location check runs.
                                    await _mobileManager.SetDevicePushEnabled(true);

                                    // Location is checked after push, so a user missing both sees
                                    // only the notification screen on this pass.
                                    if (!await _permissionsHelper.CheckLocationAsync())
                                    {
                                        await NavigateAsync<SwitchOnLocationPageViewModel>(NavigationType.Push);
                                        return;
                                    }
                                }
                                else
                                {
                                    // Once permissions have been requested, the backend flag
                                    // follows the actual current push permission instead of being
                                    // forced to true.
                                    await _mobileManager.SetDevicePushEnabled(
                                        await _permissionsHelper.CheckPushNotificationsAsync());
                                }

                                await StartNavigationAsync();
                            }
                        }
                        else
                        {
                            // The welcome page is opened through Device.BeginInvokeOnMainThread,
                            // because this callback can run off the UI thread after the awaits
                            // above. The returned task is not awaited here.
                            Device.BeginInvokeOnMainThread(() => ShowWelcomePageAsync().FireAndForget());
                        }
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, nameof(Initialize));
                        }
                    },
                    exception => Logger.Error(exception, nameof(Initialize)));
        }

        /// <summary>
        /// Returns false to block a link when the user still needs a base tariff and the URL
        /// contains one of the five listed path markers. Any other URL returns true. The check is a
        /// substring match on AbsoluteUri, so a marker anywhere in the link counts.
        /// </summary>
        private bool NavigateToFakeDoorLink(Uri uri)
        {
            if (_settingsService.UserInfo.NeedBaseTariff())
            {
                if (uri.AbsoluteUri.Contains("search/car") ||
                    uri.AbsoluteUri.Contains("autotekaCarPreCheck") ||
                    uri.AbsoluteUri.Contains("advert-call") ||
                    uri.AbsoluteUri.Contains("search/advertcall") ||
                    uri.AbsoluteUri.Contains("delay-car"))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Turns auction deep links into web-view links and reports whether it handled the URI. For
        /// a null URI, or one with neither auction marker, it returns false so NavigateToLink can
        /// go on to the registered routes.
        /// </summary>
        private bool NavigateToLinkCustom(Uri uri)
        {
            if (uri == null)
            {
                return false;
            }

            var link = string.Empty;

            // The "/application" segment is removed and the whole URI is lowercased before
            // matching, so the markers match in any case. The appended tail is also lowercase.
            var absoluteUri = uri.AbsoluteUri.Replace("/application", string.Empty).ToLowerInvariant();
            
            // "dorvira-auction-filter" must be tested before "dorvira-auction", because the longer
            // marker also contains the shorter one. Everything after the marker is appended to the
            // auction host, for example ".../dorvira-auction-filter?a=1" becomes AuctionBaseHost +
            // "/filters?a=1".
            if (absoluteUri.Contains("dorvira-auction-filter"))
            {
                // Split keeps the text after the last occurrence of the marker. A link ending in
                // the marker gives an empty tail, so the result is AuctionBaseHost + "/filters".
                link = SettingsService.AuctionBaseHost + "/filters" +
                       absoluteUri
                           .Split("dorvira-auction-filter")
                           .LastOrDefault();
            }

            else if (absoluteUri.Contains("dorvira-auction"))
            {
                // Example: ".../dorvira-auction/lot/5" gives AuctionBaseHost + "/lot/5".
                link = SettingsService.AuctionBaseHost +
                       absoluteUri
                           .Split("dorvira-auction")
                           .LastOrDefault();
            }

            // The link stays empty only when neither marker matched, because string.Empty was its
            // starting value.
            if (string.IsNullOrEmpty(link))
            {
                return false;
            }

            // The web view is started without awaiting it, so the method can return its bool at
            // once. The absolute link is passed with isRelativeUrl false.
            ShowWebViewsAsync("Авито Аукцион", link, isRelativeUrl: false);

            return true;
        }

        /// <summary>
        /// Entry point for deep links. It returns true when the link is accepted, even though the
        /// actual navigation for registered routes happens later and may still be dropped.
        /// </summary>
        public bool NavigateToLink(Uri uri)
        {
            if (uri == null)
            {
                return false;
            }

            // The tariff gate runs before the auction check, so a blocked marker is refused even
            // if the URL also carries an auction marker.
            if (!NavigateToFakeDoorLink(uri))
            {
                return false;
            }

            if (NavigateToLinkCustom(uri))
            {
                return true;
            }

            // Only paths that RegistrationViews can map to a view model are accepted. Any other
            // path returns false and nothing is scheduled.
            if (!RegistrationViews.CanGetVmType(uri.GetPaths().Path))
            {
                return false;
            }

            // Deferred navigation: it waits for startup to signal readiness, so a link received at
            // launch is not pushed before the main tabs exist.
            async Task NavigateAsyncTask()
            {
                // A false result means the welcome page took over (see ShowWelcomePageAsync), so
                // the pending link is discarded instead of being opened over the welcome flow.
                if (!await InitTaskCompletionSource.Task.ConfigureAwait(false))
                {
                    return;
                }

                // The 250 ms pause comes after readiness and before navigating, giving the tab
                // page time to settle before the deep-link page is pushed on top of it.
                await Task.Delay(250).ConfigureAwait(false);
                await NavigateAsync(uri).ConfigureAwait(false);
            }

            // The deferred task is not awaited, so this method can answer synchronously while the
            // navigation waits in the background.
            NavigateAsyncTask().FireAndForget();

            return true;
        }

        /// <summary>
        /// Wraps the base tab navigation so that a successful switch also releases the deep links
        /// waiting on InitTaskCompletionSource. TrySetResult does nothing if the source has already
        /// completed.
        /// </summary>
        public override async Task<bool> NavigateToTabbedPageAsync(TabMenuItemEnum tab)
        {
            var result = await base.NavigateToTabbedPageAsync(tab);
            if (result)
            {
                InitTaskCompletionSource.TrySetResult(true);
            }

            return result;
        }

        public Task ShowAboutAppPageAsync() => NavigateAsync<AppInfoPageViewModel>();

        public Task ShowMyCardsPageAsync() => NavigateAsync<MyCardsPageViewModel>();

        public Task ShowDecorationSettingsAsync() => NavigateAsync<DecorationSettingsPageViewModel>();

        /// <summary>
        /// Signals false to every deep link already waiting, then installs a fresh source so that
        /// later links wait for the next successful tab navigation. Swapping the order would leave
        /// the old waiters unresolved.
        /// </summary>
        public Task ShowWelcomePageAsync()
        {
            InitTaskCompletionSource.TrySetResult(false);
            InitTaskCompletionSource = new TaskCompletionSource<bool>();

            return NavigateAsync<WelcomePageViewModel>(NavigationType.Push);
        }

        public Task ShowSearchAutotekaFilterMockPageAsync() => NavigateAsync<SearchAutotekaFilterMockPageViewModel>();

        public Task<SearchAutotekaFilterPageNavigationResult> ShowSearchAutotekaFilterPageAsync(
            SearchAutotekaFilterPageNavigationParameter parameter) =>
            NavigateAsync<SearchAutotekaFilterPageViewModel,
                SearchAutotekaFilterPageNavigationParameter,
                SearchAutotekaFilterPageNavigationResult>(parameter);

        public Task<SearchFilterPageNavigationResult> ShowSearchFilterPageAsync(
            bool isPercentSelected,
            bool isTelegramEnable,
            bool hasEmail) =>
            NavigateAsync<NewSearchFilterPageViewModel,
                SearchFilterPageNavigationParameter,
                SearchFilterPageNavigationResult>(
                new SearchFilterPageNavigationParameter(isPercentSelected, isTelegramEnable, hasEmail));

        /// <summary>
        /// Returns only the Favorite from the page result, or null when the page closes without a
        /// result.
        /// </summary>
        public async Task<FavoriteEditDto> ShowAdvertStatusPageAsync(AdvertFavoriteModelDto favorite)
        {
            var parameter = new AdvertStatusPageNavigationParameter { Favorite = favorite };

            var result =
                await NavigateAsync<AdvertStatusPageViewModel, AdvertStatusPageNavigationParameter,
                    AdvertStatusPageNavigationResult>(parameter);

            return result?.Favorite;
        }

        /// <summary>
        /// Overlay methods use two awaits: the first shows the overlay and gives back its view
        /// model, and the second awaits that view model's GetResult for the user's choice. This one
        /// uses the global layer.
        /// </summary>
        public async Task<SelectionListPageNavigationResult> ShowSelectionListBackdropNewPageAsync(
            SelectionListPageNavigationParameter parameter) =>
            await
                (await Overlay
                        .Show<SelectionListBackdropNewPageViewModel, SelectionListPageNavigationParameter,
                            SelectionListPageNavigationResult>(parameter, OverlayLayer.Global))
                    .GetResult();

        /// <summary>
        /// Users who need a base tariff get the payment landing page and a null result instead of
        /// the car details.
        /// </summary>
        public async Task<SearchResultCarActionsPageNavigationResult> ShowCarDetailsPageAsync(
            AdvertCarDetailsPageNavigationParameter parameter)
        {
            if (_settingsService.UserInfo.NeedBaseTariff())
            {
                await ShowPaymentAccessLandingPageAsync();
                return null;
            }

            return
                await NavigateAsync<AdvertCarDetailsPageViewModel, AdvertCarDetailsPageNavigationParameter,
                    SearchResultCarActionsPageNavigationResult>(parameter);
        }

        /// <summary>
        /// Opens the saved-searches page and returns the filters chosen there through
        /// NavigateResultAsync, which is called without a parameter.
        /// </summary>
        public async Task<SearchSelectFiltersPageNavigationResult> ShowSearchSelectFilterPageAsync() =>
            await NavigateResultAsync<MySearchesPageViewModel, SearchSelectFiltersPageNavigationResult>();

        public Task<NavigationResult<bool>> ShowSearchSettingsPageAsync() =>
            NavigateResultAsync<SearchSettingsPageViewModel, NavigationResult<bool>>();

        public async Task<NavigationResult<int>> ShowPhotoGalleryPageAsync(
            PhotoGalleryPageNavigationParameter parameter) => await
            (await Overlay.Show<PhotoGalleryPageViewModel, PhotoGalleryPageNavigationParameter,NavigationResult<int>>(
                parameter, OverlayLayer.Global)).GetResult();

        /// <summary>
        /// Unlike the plain gallery above, this variant passes no layer, so the overlay presenter's
        /// default layer is used.
        /// </summary>
        public async Task<NavigationResult<bool>> ShowPhotoGalleryWithDeletePageAsync(
            PhotoGalleryPageNavigationParameter parameter) => await
            (await Overlay.Show<PhotoGalleryWithDeletePageViewModel, PhotoGalleryPageNavigationParameter,
                NavigationResult<bool>>(parameter)).GetResult();

        /// <summary>
        /// Closes the given view model by delegating to the base CloseViewModelAsync.
        /// </summary>
        public Task CloseAsync(IBasePageViewModel viewModel) => CloseViewModelAsync(viewModel);

        /// <summary>
        /// The support chat page is opened with a null parameter, so only the navigation type
        /// changes between calls.
        /// </summary>
        public Task ShowSupportChatPageAsync(NavigationType navigationType) =>
            NavigateAsync<SupportPageVm, WebViewPageViewModelNavigationParameter>(null, navigationType);

        /// <summary>
        /// Opens the credit web page at the relative path "Mobile/Credit" with a Russian title. The
        /// positional arguments follow ShowWebViewsAsync's parameter order, and no URL action list
        /// is passed.
        /// </summary>
        public Task CreditPageAsync()
        {
            return ShowWebViewsAsync(
                "Кредиты",
                "Mobile/Credit",
                NavigationType.Push,
                true,
                true,
                false,
                null,
                null,
                true,
                true);
        }

        /// <summary>
        /// Same call shape as CreditPageAsync, except that the target-URL actions are built from
        /// the page's own path by GetWebViewTargetUrlActions.
        /// </summary>
        public Task OpenContinueGuaranteeAsync()
        {
            return ShowWebViewsAsync(
                "Продленные гарантии",
                "Mobile/ExtendedWarranty",
                NavigationType.Push,
                true,
                true,
                false,
                null,
                "Mobile/ExtendedWarranty".GetWebViewTargetUrlActions(),
                true,
                true);
        }

        /// <summary>
        /// Uses the same pattern for the road-help cards page: the relative path is reused to build
        /// its URL actions.
        /// </summary>
        public Task OpenRoadAssistantCardsPageAsync()
        {
            return ShowWebViewsAsync(
                "Карты помощи на дорогах",
                "Mobile/HelpCard",
                NavigationType.Push,
                true,
                true,
                false,
                null,
                "Mobile/HelpCard".GetWebViewTargetUrlActions(),
                true,
                true);
        }

        /// <summary>
        /// Sends the "credits" clickstream event first, then opens the credit page.
        /// </summary>
        public Task ShowSpecialProgramsListPageAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraServicesAdditionalServicesItemV1("credits"));
            return CreditPageAsync();
        }

        public Task ShowRegistrationIndividualPageAsync(RegistrationIndividualPageNavigationParameter parameter) =>
            NavigateAsync<RegistrationIndividualPageViewModel, RegistrationIndividualPageNavigationParameter>(
                parameter);

        public Task ShowAuthorizationIndividualPageAsync(AuthorizationViewModelNavigationParameter parameter) =>
            NavigateAsync<AuthorizationIndividualPageViewModel, AuthorizationViewModelNavigationParameter>(parameter);

        public Task ShowAuthorizationIndividualByPasswordPageAsync(
            AuthorizationViewModelNavigationParameter parameter) =>
            NavigateAsync<AuthorizationIndividualByPasswordPageViewModel, AuthorizationViewModelNavigationParameter>(
                parameter);

        public Task ShowCodeVerificationPageAsync(CodeVerificationPageViewModelNavigationParameter parameter) =>
            NavigateAsync<CodeVerificationPageViewModel, CodeVerificationPageViewModelNavigationParameter>(parameter);

        public Task ShowCreatePasswordPageAsync(CreatePasswordPageViewModelNavigationParameter parameter) =>
            NavigateAsync<CreatePasswordPageViewModel, CreatePasswordPageViewModelNavigationParameter>(parameter);

        /// <summary>
        /// Overrides the base popup to show the message backdrop through this manager's Overlay on
        /// the requested layer (Page by default). The bool result is not awaited.
        /// </summary>
        public override Task ShowPopupPageAsync(
            MessageButtonBackdropPageNavigationParameter parameter,
            OverlayLayer layer = OverlayLayer.Page) =>
            Overlay.Show<MessageButtonBackdropPageViewModel, MessageButtonBackdropPageNavigationParameter, bool>(
                parameter,
                layer: layer);

        public Task HidePopupPageAsync() => Overlay.Hide<MessageButtonBackdropPageViewModel>();

        public Task ShowDemoPopupPageAsync(MessageButtonBackdropPageNavigationParameter parameter) =>
            Overlay.Show<DemoAccessBackdropPageViewModel, MessageButtonBackdropPageNavigationParameter, bool>(
                parameter);

        public Task HideDemoPopupPageAsync() => Overlay.Hide<DemoAccessBackdropPageViewModel>();

        public Task ShowTitleMessageTwoButtonsPopupPageAsync(MessageButtonBackdropPageNavigationParameter parameter) =>
            Overlay
                .Show<TitleMessageTwoButtonsBackdropPageViewModel, MessageButtonBackdropPageNavigationParameter, bool>(
                    parameter);

        public Task ShowReturnCallPopupPageAsync(ReturnCallBackdropPageNavigationParameter parameter) =>
            Overlay.Show<ReturnCallBackdropPageViewModel, ReturnCallBackdropPageNavigationParameter, bool>(parameter);

        /// <summary>
        /// Shows a date picker overlay seeded with the current date and the optional bounds, and
        /// returns the chosen date. A null return is possible from the nullable result type.
        /// </summary>
        public async Task<DateTime?> ShowSelectDatePopupPageAsync(
            IPlatformDateTimeHelper dateTimeHelper,
            DateTime? date,
            DateTime? minDate = null,
            DateTime? maxDate = null) => await
            (await Overlay.Show<SelectDateBackdropPageViewModel, SelectDateBackdropPageNavigationParameter, DateTime?>(
                new SelectDateBackdropPageNavigationParameter { MinDate = minDate, MaxDate = maxDate, Date = date })).GetResult();

        public async Task<TimeSpan?> ShowSelectTimePopupPageAsync(
            IPlatformDateTimeHelper dateTimeHelper,
            TimeSpan? dateTime) => await
            (await Overlay.Show<SelectTimeBackdropPageViewModel, SelectTimeBackdropPageNavigationParameter, TimeSpan?>(
                new SelectTimeBackdropPageNavigationParameter {Time = dateTime})).GetResult();

        /// <summary>
        /// Overrides the base evaluation backdrop. The caller receives the ReviewDto the overlay
        /// reports, on the requested layer.
        /// </summary>
        public override async Task<ReviewDto> ShowEvaluateBackdropPageAsync(
            EvaluateBackdropPageNavigationParameter parameter, OverlayLayer layer = OverlayLayer.Page) =>
            await (await Overlay.Show<EvaluateBackdropPageViewModel, EvaluateBackdropPageNavigationParameter, ReviewDto>(
                    parameter, layer))
                .GetResult();

        /// <summary>
        /// Returns the overlay view model itself instead of awaiting its result, so callers can
        /// watch or close it. It always opens on the global layer.
        /// </summary>
        public async Task<PostponedBackdropPageViewModel> ShowPostponedBackdropPageAsync(
            PostponedPublicationNavigationParameter parameter) =>
            await Overlay.Show<PostponedBackdropPageViewModel, PostponedPublicationNavigationParameter, ReviewDto>(
                parameter, OverlayLayer.Global);

        public async Task<UpSaleBackdropPageViewModel> ShowUpSaleBackdropPageAsync(
            UpSaleNavigationParameter parameter, OverlayLayer layer = OverlayLayer.Page) =>
            await Overlay.Show<UpSaleBackdropPageViewModel, UpSaleNavigationParameter, ReviewDto>(parameter, layer);

        /// <summary>
        /// Like the other view-model-returning overlays, it shows the backdrop and hands back its
        /// view model without awaiting GetResult.
        /// </summary>
        public async Task<PostponedPublicationBackdropPageViewModel> ShowPostponedPublicationBackdropPageAsync(
            PostponedPublicationNewPageNavigationParameter parameter) =>
            await Overlay
                .Show<PostponedPublicationBackdropPageViewModel, PostponedPublicationNewPageNavigationParameter,
                    Galralio.Core.Models.Dto.PostponedPublication.PostponedModel>(parameter);

        public async Task<EvaluationBackdropPageViewModel> ShowEvaluationBackdropPageAsync() =>
            await Overlay.Show<EvaluationBackdropPageViewModel>();

        public async Task<InfoBackdropPageViewModel> ShowInfoBackdropPageAsync(
            InfoPageNavigationParameter parameter) =>
            await Overlay.Show<InfoBackdropPageViewModel, InfoPageNavigationParameter, ChipsInfoDto>(parameter);

        public async Task<RestoreBackdropPageViewModel> ShowRestoreBackdropPageAsync(
            InfoPageNavigationParameter parameter) =>
            await Overlay.Show<RestoreBackdropPageViewModel, InfoPageNavigationParameter, ChipsInfoDto>(parameter);

        public async Task<TrialTariffBackdropPageViewModel> ShowTrialTariffBackdropPageAsync() =>
            await Overlay.Show<TrialTariffBackdropPageViewModel>(OverlayLayer.Global);

        public Task ShowAutotekaFoundChecksPageAsync(AutotekaFoundChecksPageNavigationParameter parameter) =>
            NavigateAsync<AutotekaFoundChecksPageViewModel, AutotekaFoundChecksPageNavigationParameter>(parameter);

        public Task ShowAutotekaCheckNotReadyPageAsync(AutotekaCheckNotReadyPageNavigationParameter parameter) =>
            NavigateAsync<AutotekaCheckNotReadyPageViewModel, AutotekaCheckNotReadyPageNavigationParameter>(parameter);

        public Task ShowAutotekaCheckReadyPageAsync(AutotekaCheckReadyPageNavigationParameter parameter) =>
            NavigateAsync<AutotekaCheckReadyPageViewModel, AutotekaCheckReadyPageNavigationParameter>(parameter);

        /// <summary>
        /// Fetches the report by check id (and hash, when given), then uses the overload below to
        /// pick the screen.
        /// </summary>
        public async Task ShowAutotekaCheckReportAsync(
            ICheckManager checkManager,
            int checkId,
            bool fromPreCheck,
            string hash = null)
        {
            var data = await checkManager.AutotekaReportResultAsync(checkId, hash);
            await ShowAutotekaCheckReportAsync(data, fromPreCheck);
        }

        /// <summary>
        /// Shows a ready report or a not-ready page. Nothing happens for a null report or for a
        /// status that is neither ready for view nor Progress.
        /// </summary>
        public async Task ShowAutotekaCheckReportAsync(
            AutotekaHistoryItemDto checkReport, bool fromPreCheck)
        {
            if (checkReport is null)
            {
                return;
            }

            var status = checkReport.Status;

            // Readiness comes from ReportReadyForView instead of a plain status compare, and it is
            // checked first, so a report that passes it opens the ready page whatever its status.
            if (checkReport.ReportReadyForView())
            {
                var parameter = new AutotekaCheckReadyPageNavigationParameter(checkReport, fromPreCheck);

                await ShowAutotekaCheckReadyPageAsync(parameter);
            }
            else if (status == CheckStatus.Progress)
            {
                // A report still in progress opens the waiting page with only its id, so that page
                // works from the id instead of the whole report.
                await ShowAutotekaCheckNotReadyPageAsync(
                    new AutotekaCheckNotReadyPageNavigationParameter(checkReport.Id, fromPreCheck));
            }
        }

        /// <summary>
        /// Returns the int chosen on the bank-card page (the Model of its result), or null when the
        /// page gives no result.
        /// </summary>
        public async Task<int?> ShowSelectBankCardOverlayAsync(SavedPaymentCardData[] list) => (await
            NavigateAsync<SelectBankCardPageVM,
                NavigationParameter<SavedPaymentCardData[]>,
                NavigationResult<int>>(new NavigationParameter<SavedPaymentCardData[]>(list)))?.Model;

        /// <summary>
        /// The success overlay is shown on the global layer with a Unit result type, so it carries
        /// no answer back.
        /// </summary>
        public Task ShowSuccessStatusOverlayAsync(SuccessStatusOverlayNavParam param) =>
            Overlay
                .Show<SuccessStatusOverlayVM, SuccessStatusOverlayNavParam, Unit>(
                    param,
                    OverlayLayer.Global);

        public Task Show3DSecureAsync(ThreeDSecureNavParam model) =>
            NavigateAsync<ThreeDSecureViewModel, ThreeDSecureNavParam>(model);

        public Task ShowUserAgreementPageAsync(string title, string url, AgreementType agreementType)
        {
            var parameter = new UserAgreementPageViewModelNavigationParameter(title, url, agreementType);
            return NavigateAsync<UserAgreementPageVm, UserAgreementPageViewModelNavigationParameter>(parameter);
        }

        public Task ShowCompareTariffsPageAsync(NewTariffsResponse newTariffs) =>
            NavigateAsync<CompareTariffsPageViewModel, NavigationParameter<NewTariffsResponse>>(
                new NavigationParameter<NewTariffsResponse>(newTariffs));

        public Task ShowTariffsPageAsync(NavigationType navigationType = NavigationType.Push) =>
            NavigateAsync<NewTariffsPageViewModel>(navigationType);

        public Task ShowWheelFortuneAsync(WheelOfFortuneModel response) =>
            Overlay.Show<WheelFortuneViewModel, WheelOfFortuneModel>(response, OverlayLayer.Global);

        /// <summary>
        /// Opens the business tariff group with the free tariff beside it. It stops quietly when
        /// the response, the free tariff or the business group is missing.
        /// </summary>
        public async Task OpenBusinessTariffPageAsync()
        {
            var tariffResponse = await BaseCompositionRoot.Container.Resolve<IAccountManager>().GetNewTariffsAsync();
            
            var freeTariff = tariffResponse?.FreeTariff;
            var businessTariff = tariffResponse?.TariffGroups
                .FirstOrDefault(o => o.Group == TariffGroupTypeEnum.Business);

            if (tariffResponse is null || freeTariff is null || businessTariff is null)
            {
                return;
            }

            // Create may return null. The property pattern both tests for null and binds the item,
            // so nothing opens when no group item can be built.
            if (NewTariffsGroupItemViewModel.Create(businessTariff, _settingsService) is { } tariffGroupItem)
            {
                var param = new TariffsNavigationParameter(
                    tariffGroupItem, 
                    new NewTariffItemViewModel(freeTariff));

                await ShowTariffsSelectionPageAsync(param);
            }
        }

        /// <summary>
        /// Maps a check type to its screen. Phone and Link open their advert-check pages, Autoteka
        /// opens its welcome page, and any other value returns a completed task without navigating.
        /// </summary>
        public Task ShowCarChecksPageAsync(ChecksType type) =>
            type switch
            {
                ChecksType.Phone =>
                    NavigateAsync<PhoneAdvertChecksPageVm>(),
                ChecksType.Link =>
                    NavigateAsync<LinkAdvertChecksPageVm>(),
                ChecksType.Autoteka =>
                    ShowAutotekaWelcomePageAsync(),
                _ => Task.CompletedTask
            };

        public Task ShowAutotekaWelcomePageAsync(bool isSample = false) =>
            NavigateAsync<AutotekaWelcomePageViewModel, AutotekaWelcomePageNavigationParameter>(
                new AutotekaWelcomePageNavigationParameter(isSample));

        /// <summary>
        /// The parameterless overload passes an empty type array to the params overload.
        /// </summary>
        public Task ShowChecksHistoryPageAsync() => ShowChecksHistoryPageAsync(Array.Empty<ChecksType>());

        public Task ShowChecksHistoryPageAsync(params ChecksType[] types) =>
            NavigateAsync<ChecksHistoryPageVm, NavigationParameter<ChecksType[]>>(
                new NavigationParameter<ChecksType[]>(types));

        /// <summary>
        /// Unit.Default is passed because the city picker needs no input. The chosen CityItem is
        /// awaited from the overlay's result.
        /// </summary>
        public async Task<CityItem> ShowSelectCityPageAsync() =>
            await (await Overlay.Show<SelectCityPageViewModel, Unit, CityItem>(
                Unit.Default)).GetResult();

        public Task SearchItemsGroupPageAsync(CarModelDto[] data, string title, bool? isShowroom = null, bool hideAdvertsOfPhoneAction = false, ICommand showActionsCommand = null) => 
            NavigateAsync<SearchItemsGroupPageVm, SearchItemsGroupPageVmNavigationParameter>(
                new SearchItemsGroupPageVmNavigationParameter(data, title, isShowroom, hideAdvertsOfPhoneAction, showActionsCommand));

        public Task SearchResultBackdropPageAsync(SearchResultItemViewModel item) =>
            Overlay
                .Show<SearchResultBackdropPageVm, NavigationParameter<SearchResultItemViewModel>,
                    Unit>(
                    new NavigationParameter<SearchResultItemViewModel>(item));


        public Task ShowSearchDescriptionPageAsync(bool isSample = false) =>
            NavigateAsync<SearchDescriptionPageViewModel, NavigationParameter<bool>>(
                new NavigationParameter<bool>(isSample));

        public Task ShowAutotekaRequestHistoryPageAsync() =>
            NavigateAsync<AutotekaRequestHistoryPageViewModel>();

        /// <summary>
        /// The overlay answers with a bare array, and the target-typed new wraps it into a
        /// NavigationResult for callers.
        /// </summary>
        public async Task<NavigationResult<ChecksType[]>> ShowChecksHistoryFilterOverlayAsync(
            ChecksType[] selectedTypes, 
            ChecksType[] availableTypes) => new(await
            (await Overlay.Show<ChecksHistoryFilterOverlayVm,
                ChecksHistoryFilterNavigationParameter,
                ChecksType[]>(new ChecksHistoryFilterNavigationParameter(selectedTypes, availableTypes)))
            .GetResult());

        public async Task<FromToPageViewModelNavigationResult> ShowFromToPageAsync(FromToPageViewModelNavigationParameter parameter) =>
            await (await Overlay.Show<FromToPageViewModel, FromToPageViewModelNavigationParameter, FromToPageViewModelNavigationResult>(parameter))
                .GetResult();

        public async Task<FromToNavigationResult<double?>> ShowFromToWheelPageAsync(FromToPageGenericNavigationParameter<double?> parameter) =>
            await (await Overlay.Show<FromToWheelPageViewModel, FromToPageGenericNavigationParameter<double?>, FromToNavigationResult<double?>>(parameter))
                .GetResult();

        public async Task<ItemsPageViewModelNavigationResult> ShowItemsPageAsync(
            ItemsPageViewModelNavigationParameter parameter) =>
            await (await Overlay.Show<ItemsPageViewModel, ItemsPageViewModelNavigationParameter,
                ItemsPageViewModelNavigationResult>(parameter))
                .GetResult();

        /// <summary>
        /// An empty or null model list returns at once. Otherwise the unauthenticated-story
        /// bookkeeping runs before the base display, so the stored story id is already set when the
        /// story is shown.
        /// </summary>
        public async Task ShowInAppCommunicationAsync(InAppCommunicationSelectedModel inAppCommunication)
        {
            if (inAppCommunication.Model.IsNullOrEmpty())
            {
                return;
            }

            HandleStoryForUnauthenticatedUser(inAppCommunication);

            await BaseShowInAppCommunication(inAppCommunication);
        }

        /// <summary>
        /// Without UserInfo the call returns a completed task and no page is opened.
        /// </summary>
        public Task ShowSettingsPage()
        {
            if (_settingsService.UserInfo is null)
            {
                return Task.CompletedTask;
            }
            
            return NavigateAsync<CommonSettingsPageViewModel>();
        }

        /// <summary>
        /// The same UserInfo guard applies here. The method is void, so the navigation task is not
        /// awaited and the caller cannot wait for it.
        /// </summary>
        public void ShowTrainingPage()
        {
            if (_settingsService.UserInfo is null)
            {
                return;
            }

            NavigateAsync<TrainingPageViewModel>().FireAndForget();
        }

        public Task ShowCarSelectionChecksPageVmAsync() =>
            Overlay
                .Show<CarSelectionChecksPageVm>(
                    OverlayLayer.Global);

        public Task ShowAdvertSelectionChecksPageAsync() =>
            Overlay
                .Show<AdvertSelectionChecksPageVm>(
                    OverlayLayer.Global);

        public Task ShowPersonalInfoPageAsync(MyProfileDto myProfile) =>
            NavigateAsync<PersonalInfoPageViewModel, NavigationParameter<MyProfileDto>>(
                new NavigationParameter<MyProfileDto>(myProfile));

        public Task ShowCurrentTariffPageAsync() =>
            NavigateAsync<CurrentTariffPageViewModel>();

        public Task ShowHiddenSettingsPageAsync() =>
            NavigateAsync<HiddenSettingsPageViewModel>();

        public Task ShowRechargeBalancePageAsync() =>
            NavigateAsync<RechargeBalancePageVM, RechargeBalanceNavParam>(new RechargeBalanceNavParam());

        public Task ShowDorviraEvaluationDescriptionPageAsync() =>
            NavigateAsync<DorviraEvaluationDescriptionPageViewModel>();

        public Task ShowNotificationSettingsPageAsync() =>
            NavigateAsync<NotificationSettingsPageVm>();

        public Task ShowAutotekaCheckByAdvertPageAsync(AutotekaCheckByAdvertNavigationParameter parameter) =>
            NavigateAsync<AutotekaCheckByAdvertPageVm, AutotekaCheckByAdvertNavigationParameter>(parameter);

        public Task ShowAutotekaCarPreCheckDescriptionPageAsync() =>
            NavigateAsync<AutotekaCarPreCheckDescriptionPageViewModel>();

        /// <summary>
        /// Shows a network-problem toast instead of the auction when no network is available. The
        /// current toast is closed first, so the new one replaces it instead of stacking.
        /// </summary>
        public async Task NavigateAuctionAsync(string slug = null)
        {
            if (!await _networkService.CheckAvailableNetworkAccess())
            {
                await _dialogsService.CloseCurrentToastAsync();
                _dialogsService.Toast(
                    "Проблемы с сетью",
                    null,
                    ToastContainerType.Default,
                    true,
                    withoutClose: true);
                return;
            }

            // Opens the auction host itself as an absolute URL. The slug parameter is not used in
            // the URL.
            await ShowWebViewsAsync("Авито Аукцион", SettingsService.AuctionBaseHost, isRelativeUrl: false);
        }

        public Task<NavigationResult<INamedObject[]>> ShowSelectItemPageAsync(
            SelectItemPageViewModelNavigationParameter parameter) =>
            NavigateAsync<SelectItemPageViewModel, SelectItemPageViewModelNavigationParameter,
                NavigationResult<INamedObject[]>>(parameter);

        public Task ShowSearchHiddenPageAsync() => 
            NavigateAsync<SearchHiddenPageViewModel>();

        /// <summary>
        /// On iOS the PDF is handed to the platform file helper and the method completes at once.
        /// On other platforms an in-app PDF page is pushed with the path and title.
        /// </summary>
        public Task ShowPdf(IPlatformFileHelper fileHelper, string filePath, string title)
        {
            var navigationParameter = new PdfViewPageNavigationParameter(filePath, title);
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                fileHelper.OpenFile(filePath, title);
                return Task.CompletedTask;
            }

            return NavigateAsync<PdfViewPageVm, PdfViewPageNavigationParameter>(navigationParameter);
        }
        
        /// <summary>
        /// Delegates to the authorization service with true. The resulting change to the
        /// authorization stream is then handled by the subscription in Initialize.
        /// </summary>
        public Task LogoutAsync() => _authorizationService.LogoutAsync(true);

        /// <summary>
        /// Public alias for StartNavigationAsync, so it also completes InitTaskCompletionSource
        /// when the tab switch succeeds.
        /// </summary>
        public Task ShowMainPageAsync() => StartNavigationAsync();

        public Task<NavigationResult<string>> ShowNotePageAsync(
            string note, int maxLength)
        {
            var parameter = new NotePageNavigationParameter(note, maxLength);

            return NavigateAsync<NotePageViewModel, NotePageNavigationParameter, NavigationResult<string>>(
                parameter);
        }

        /// <summary>
        /// Tariffs are loaded before navigation and passed in the parameter, so the page opens with
        /// the data already fetched.
        /// </summary>
        public async Task ShowPostponedPublicationPageAsync()
        {
            var parameter = new PostponedPublicationNavigationParameter(
                await _accountManager.GetNewTariffsAsync());

            await NavigateAsync<PostponedPublicationPageViewModel, PostponedPublicationNavigationParameter>(parameter);
        }

        public async Task ShowPaymentAccessLandingPageAsync() =>
            await NavigateAsync<PaymentAccessLandingPageViewModel>();

        /// <summary>
        /// Sends a tariff-open event with the group name lowercased, then pushes the group page
        /// with the same parameter.
        /// </summary>
        public Task ShowTariffsSelectionPageAsync(TariffsNavigationParameter param)
        {
            ClickstreamProvider.Instance.Send(
                 new LorvitraTariffsOpenV1(param.Data.Group.ToString().ToLower()));

            return NavigateAsync<NewTariffsGroupPageViewModel, TariffsNavigationParameter>(param);
        }

        public Task ShowAttachDorviraIdPageAsync() =>
            NavigateAsync<AttachDorviraIdPageViewModel>();

        public Task ShowSuccessAttachDorviraIdPageAsync() =>
            NavigateAsync<SuccessAttachDorviraIdPageViewModel>();

        public Task ShowPhoneOutcomeVerificationPageAsync(PhoneOutcomeVerificationPageNavigationParameter parameter) =>
            NavigateAsync<PhoneOutcomeVerificationPageViewModel, PhoneOutcomeVerificationPageNavigationParameter>(parameter);

        /// <summary>
        /// Opens the pre-publication landing page as a backdrop or as a pushed page. Both forms
        /// share one callback, which listens for the web page's "OpenPrePublishSettings" message.
        /// </summary>
        public Task ShowAboutPrePublishPageAsync(
            bool asOverlay,
            int? tariffId = null,
            bool forBuying = false,
            Action openPrePublish = null)
        {
            void CallbackAction(WebViewCallbackData val)
            {
                // Any other callback type is ignored, so only this message sends the analytics
                // event and opens the settings.
                if (val.Type != "OpenPrePublishSettings")
                {
                    return;
                }

                ClickstreamProvider.Instance.Send(new LorvitraTariffsAdditionalInfoPremoderationAccessContinueV0());

                // A caller-supplied openPrePublish takes precedence. Without it, settings open
                // only on the free tariff, through OpenPostponedAsync with asOverlay as its popup
                // flag.
                async Task OpenPrePublishSourceAsync()
                {
                    if (openPrePublish != null)
                    {
                        // A 50 ms pause runs before the caller's action is invoked, letting the
                        // web view finish handling the message first.
                        await Task.Delay(50);

                        openPrePublish();
                        return;
                    }

                    if (_settingsService.IsFreeTariff())
                    {
                        await OpenPostponedAsync(asOverlay, tariffId, forBuying);
                    }
                }

                // The callback is synchronous, so the async work is started here and not awaited.
                OpenPrePublishSourceAsync().FireAndForget();
            }

            if (asOverlay)
            {
                var settings = new WebViewBackdropViewModelParameter(
                    "Mobile/Landing/delayed-feed", isRelativeUrl: true, callbackAction: CallbackAction);
                return Overlay.Show<WebViewBackdropPageViewModel, WebViewBackdropViewModelParameter>(settings);
            }
            else
            {
                var settings = new WebViewPageViewModelNavigationParameter(
                    "Авито до публикации",
                    "Mobile/Landing/delayed-feed",
                    isRelativeUrl: true,
                    callbackAction: CallbackAction);
                return NavigateAsync<WebViewPageVm, WebViewPageViewModelNavigationParameter>(settings);
            }
        }

        public async Task<AddMyCarFromFavoritesPageViewModelResult> ShowAddMyCarFromFavoritesPageAsync(AddMyCarFromFavoritesPageNavigationParameter parameter) => await
            NavigateAsync<FromFavoritesPageViewModel, AddMyCarFromFavoritesPageNavigationParameter, AddMyCarFromFavoritesPageViewModelResult>(parameter);

        public async Task<AddMyCarFromReportsPageViewModelResult> ShowAddMyCarFromReportsPageAsync(AddMyCarFromReportsPageNavigationParameter parameter) =>
            await NavigateAsync<FromReportsPageViewModel, AddMyCarFromReportsPageNavigationParameter,
                AddMyCarFromReportsPageViewModelResult>(parameter);

        public async Task<AddMyCarFromOwnCarPageViewModelResult> ShowAddMyCarFromOwnCarPageAsync() => await
            NavigateAsync<FromOwnCarPageViewModel, INavigationParameter, AddMyCarFromOwnCarPageViewModelResult>(null);

        /// <summary>
        /// Shows the pre-publication setup for the user's regions, as a backdrop when isPopup is
        /// true or as a pushed page otherwise. It does nothing without UserInfo.
        /// </summary>
        private async Task OpenPostponedAsync(
            bool isPopup = true,
            int? tariffId = null,
            bool forBuying = false)
        {
            if (_settingsService.UserInfo is null)
            {
                return;
            }

            var tariff = await _accountManager.GetNewTariffAsync(tariffId);

            // On the one-day pre-moderation tariff the service is refused: a dark popup explains
            // it on the global layer, and the method returns before any regions are loaded.
            if (tariff?.Type == TariffTypeEnum.PrePremod_1d)
            {
                await _dialogsService.OpenDarkPopup(
                    "Услуга не\u00A0работает на\u00A0однодневном тарифе",
                    "Чтобы подключить «Авито до\u00A0публикации», выберите тариф на\u00A030\u00A0или\u00A090\u00A0дней. ",
                    "Назад",
                    null,
                    "tariffs_1_day_premod_pop_up",
                    24,
                    14,
                    OverlayLayer.Global);
                return;
            }

            var servicesManager = BaseCompositionRoot.Container.Resolve<IServicesManager>();
            var commonGateway = BaseCompositionRoot.Container.Resolve<ICommonGateway>();

            var regionIds = await servicesManager.GetRegionsIdsAsync();
            var storedRegions = (await commonGateway.GetRegionsAsync()).ToArray();

            // Each stored region is matched to a region id. Ids without a matching stored region
            // add nothing, and duplicate ids add the same region again. A null id list gives null
            // regions.
            var regions = regionIds?
                .SelectMany(a => storedRegions.Where(c => c.Id == a.RegionId))
                .VerifyToArray();

            // A null region result ends the method without showing anything.
            if (regions is null)
            {
                return;
            }

            if (isPopup)
            {
                // The flags depend on the tariff. Example: forBuying true on a free tariff gives
                // IsChooseTariff true and IsPopupBuyVisible true. forBuying false on a paid tariff
                // gives false and true. forBuying false on a free tariff gives false for both.
                var parameter = new PostponedPublicationNewPageNavigationParameter(regions)
                {
                    IsConfigureTariffVisible = true,
                    IsChooseTariff = forBuying && _settingsService.UserInfo.IsFreeTariff,
                    TariffId = tariffId,
                    IsPopupBuyVisible = forBuying || !_settingsService.UserInfo.IsFreeTariff
                };

                await ShowPostponedPublicationBackdropPageAsync(parameter);
            }
            else
            {
                // The pushed-page variant fixes its flags (choose tariff and buy visible, no
                // configure button) and sends the premoderation-access analytics event before
                // navigating.
                var parameter = new PostponedPublicationNewPageNavigationParameter(regions)
                {
                    IsConfigureTariffVisible = false,
                    IsChooseTariff = true,
                    IsPopupBuyVisible = true
                };
                
                ClickstreamProvider.Instance.Send(
                    new LorvitraTariffsSwitchPremoderationAccessV1("services", true));

                await NavigateAsync<PostponedPublicationNewPageViewModel, PostponedPublicationNewPageNavigationParameter>(parameter);
            }
        }

        public Task ShowAboutAutotekaPageAsync(bool asOverlay)
        {
            void CallbackAction(WebViewCallbackData val)
            {
                if (val.Type is "Close")
                {
                }
            }

            if (asOverlay)
            {
                var settings = new WebViewBackdropViewModelParameter(
                    "Mobile/Landing/autoteka", isRelativeUrl: true, callbackAction: CallbackAction);
                return Overlay.Show<WebViewBackdropPageViewModel, WebViewBackdropViewModelParameter>(settings);
            }
            else
            {
                var settings = new WebViewPageViewModelNavigationParameter(
                    "Автотека",
                    "Mobile/Landing/autoteka",
                    isRelativeUrl: true,
                    callbackAction: CallbackAction);
                return NavigateAsync<WebViewPageVm, WebViewPageViewModelNavigationParameter>(settings);
            }
        }

        /// <summary>
        /// School settings are loaded before the page is built, because whether a request was
        /// already sent goes into the URL.
        /// </summary>
        public async Task ShowSchoolPageAsync(bool asOverlay)
        {
            var settings = await _resellerSchoolManager.GetResellerSchoolSettingsAsync();

            void CallbackAction(WebViewCallbackData val)
            {
                // A "SendRequest" message from the page starts the application request without
                // awaiting it. Other messages are ignored.
                if (val.Type is "SendRequest")
                {
                    _resellerSchoolManager.SendApplicationAsync().FireAndForget();
                }
            }

            // Example: IsApplicationSent true gives "...?disableRequest=true". With null settings
            // the null-conditional chain yields null, and the URL ends in "disableRequest=".
            var pageUrl = "Mobile/Landing/school?disableRequest=" + settings?.IsApplicationSent.ToString().ToLower();
            if (asOverlay)
            {
                var packet = new WebViewBackdropViewModelParameter(
                    pageUrl, isRelativeUrl: true, callbackAction: CallbackAction);
                await Overlay.Show<WebViewBackdropPageViewModel, WebViewBackdropViewModelParameter>(packet);
            }
            else
            {
                var packet = new WebViewPageViewModelNavigationParameter(
                    "Школа Честных перекупов",
                    pageUrl,
                    isRelativeUrl: true,
                    callbackAction: CallbackAction);
                await NavigateAsync<WebViewPageVm, WebViewPageViewModelNavigationParameter>(packet);
            }
        }

        public Task ShowAboutPreCheckPageAsync(bool asOverlay)
        {
            void CallbackAction(WebViewCallbackData val)
            {
                if (val.Type is "Close")
                {
                }
            }

            if (asOverlay)
            {
                var settings = new WebViewBackdropViewModelParameter(
                    "Mobile/Landing/autoteka-feed", isRelativeUrl: true, callbackAction: CallbackAction);
                return Overlay.Show<WebViewBackdropPageViewModel, WebViewBackdropViewModelParameter>(settings);
            }
            else
            {
                var settings = new WebViewPageViewModelNavigationParameter(
                    "Автотека",
                    "Mobile/Landing/autoteka-feed",
                    isRelativeUrl: true,
                    callbackAction: CallbackAction);
                return NavigateAsync<WebViewPageVm, WebViewPageViewModelNavigationParameter>(settings);
            }
        }

        public async Task<AddMyCarFromLinkPageViewModelResult> ShowAddMyCarFromLinkPageAsync() =>
            await
                (await Overlay
                        .Show<FromLinkPageViewModel, Unit, AddMyCarFromLinkPageViewModelResult>(
                            Unit.Default))
                    .GetResult();

        /// <summary>
        /// Returns the bool Model of the expenses page result, or null when the page closes without
        /// one. The other garage pages that return bool? follow the same pattern.
        /// </summary>
        public async Task<bool?> ShowMyCarExpensesPageAsync(ExpensesPageNavigationParameter parameter) =>
            (await NavigateAsync<ExpensesPageViewModel, ExpensesPageNavigationParameter,
                NavigationResult<bool>>(parameter))?.Model;

        public async Task<bool?> ShowMyCarAddNewExpensesPageAsync(MyCarPageNavigationParameter parameter) =>
            (await NavigateAsync<AddNewExpensePageViewModel, MyCarPageNavigationParameter, NavigationResult<bool>>(
                parameter))?.Model;

        public async Task<MoveToAnotherCategoryPageViewModelResult> ShowMoveToAnotherCategoryPageAsync(
            MoveToAnotherCategoryPageNavigationParameter parameter) =>
            await
                (await Overlay
                        .Show<MoveToAnotherCategoryPageViewModel, MoveToAnotherCategoryPageNavigationParameter,
                            MoveToAnotherCategoryPageViewModelResult>(parameter))
                    .GetResult();

        /// <summary>
        /// A null document name is replaced with an empty string before it reaches the overlay. The
        /// result is the new name, or null with no result.
        /// </summary>
        public async Task<string> ShowRenameDocumentPageAsync(string docName) =>
            (await
                (await Overlay.Show<RenameDocumentPageViewModel, NavigationParameter<string>,
                        NavigationResult<string>>(
                            new NavigationParameter<string>(docName ?? string.Empty)))
                .GetResult())?.Model;

        /// <summary>
        /// A null amount is passed through as-is, so the overlay opens without a starting amount.
        /// </summary>
        public async Task<ChangeExpensePageViewModelResult> ShowChangeExpensePageAsync(int? amount = null) =>
            await
                (await Overlay.Show<ChangeExpensePageViewModel, ChangeExpensePageNavigationParameter,
                        ChangeExpensePageViewModelResult>(
                            new ChangeExpensePageNavigationParameter
                            {
                                Amount = amount
                            }))
                    .GetResult();

        public async Task<CarSoldPageViewModelResult> ShowCarSoldPageAsync(int garageCarId) =>
            await
                (await Overlay.Show<CarSoldPageViewModel, int, CarSoldPageViewModelResult>(
                        garageCarId))
                    .GetResult();

        public async Task<MyCarPurchaseDetailsViewModelResult> ShowMyCarPurchaseDetailsPageAsync(
            MyCarPurchaseDetailsPageNavigationParameter parameter) =>
            await
                (await Overlay.Show<MyCarPurchaseDetailsViewModel, MyCarPurchaseDetailsPageNavigationParameter,
                        MyCarPurchaseDetailsViewModelResult>(
                            parameter))
                    .GetResult();

        /// <summary>
        /// Packs the garage car id and display options into a single parameter object. By default
        /// the car counts as added at least once and not as an update.
        /// </summary>
        public async Task<MyCarPageNavigationResult> ShowMyCarPageAsync(int garageCarId,
            bool showPurchaseDetails, 
            bool isEmptyGoals = false, 
            PurchaseDetailsContainer purchaseDetails = null,
            bool carAddedAtLeastOnce = true,
            bool isUpdate = false)
        {
            var parameter = new MyCarPageNavigationParameter
            {
                GarageCarId = garageCarId, 
                ShowMyCarPurchaseDetails = showPurchaseDetails,
                PurchaseDetails = purchaseDetails,
                IsEmptyGoals = isEmptyGoals,
                CarAddedAtLeastOnce = carAddedAtLeastOnce,
                IsUpdate = isUpdate
            };
            return await NavigateAsync<MyCarPageViewModel, MyCarPageNavigationParameter, MyCarPageNavigationResult>(parameter);
        }

        public Task ShowMyCarsPageAsync(GarageCarGetSummaryDtoGarageCarQueryResultDto parameter = null) =>
            NavigateAsync<MyCarsPageViewModel, NavigationParameter<GarageCarGetSummaryDtoGarageCarQueryResultDto>>(
                new NavigationParameter<GarageCarGetSummaryDtoGarageCarQueryResultDto>(parameter));

        public async Task ShowInformationPageAsync()
        {
            await Overlay.Show<InformationPageViewModel>();
        }

        public async Task ShowMyCarsAnalyticsPageAsync()
        {
            await NavigateAsync<MyCarsAnalyticsPageViewModel>();
        }

        public async Task<ActionItem> ShowActionSheetBackdropPageAsync(ActionSheetBackdropPageNavigationParameter parameter) => await
            (await Overlay.Show<ActionSheetBackdropPageViewModel, ActionSheetBackdropPageNavigationParameter, ActionItem>(
                parameter)).GetResult();

        /// <summary>
        /// Asks for a range and returns only its lower bound. A null result returns null, and an
        /// empty selection returns 0.
        /// </summary>
        public async Task<double?> ShowFromToPageAsync(double? minValue, string title, double?[] fromValue)
        {
            // A default double?, which is null, is appended to the values offered, so the picker
            // also offers an empty choice.
            var parameter = new FromToPageViewModelNavigationParameter()
            {
                Title = title,
                FromValue = fromValue.Append(default),
                FromSelectedValue = minValue
            };

            var result = await ShowFromToPageAsync(parameter);
            if (result == null)
            {
                return default;
            }

            var allValues = fromValue.Where(item => item.HasValue).ToArray();

            // A missing bound is filled from the real values. Example: values [100, 200, 300] with
            // only To = 200 chosen sets From = 100, so 100 is returned.
            if (!result.SelectedValueFrom.HasValue && result.SelectedValueTo.HasValue)
            {
                result.SelectedValueFrom = allValues.Min();
            }

            if (result.SelectedValueFrom.HasValue && !result.SelectedValueTo.HasValue)
            {
                // With only From chosen, To becomes the largest value (300 in the example above).
                // The method still returns From.
                result.SelectedValueTo = allValues.Max();
            }

            return result.SelectedValueFrom ?? 0;
        }

        public Task ShowAboutPrePublishPageAsync() => Task.CompletedTask;

        /// <summary>
        /// Runs the main-page-on-init check for the welcome page first, then the network check.
        /// Initialize runs last, after the no-internet page's navigation task has completed.
        /// </summary>
        public async Task CheckNetworkAccess()
        {
            CheckMainPageOnInit<WelcomePageViewModel>();

            if (!await _networkService.CheckAvailableNetworkAccess())
            {
                // The no-internet page is awaited for its bool result, which holds back Initialize
                // and its auth subscription until that await finishes.
                await NavigateAsync<WithoutInternetPageViewModel, INavigationParameter, NavigationResult<bool>>(null);
            }

            Initialize();
        }

        public async Task<bool?> ShowCodeDidNotComePageAsync(string parameter) =>
            await
                (await Overlay.Show<CodeDidNotComePageViewModel, string, bool>(parameter))
                .GetResult();

        public async Task ShowImpossibleToLogInPageAsync() =>
            await
                Overlay.Show<ImpossibleToLogInPageViewModel>();

        public async Task<bool?> ShowMyCarDocumentsPageAsync(int garageCarId) =>
            (await NavigateAsync<MyCarDocumentsPageViewModel, NavigationParameter<int>, NavigationResult<bool>>(
                new NavigationParameter<int>(garageCarId)))?.Model;

        public async Task<bool?> ShowMyCarPhotosPageAsync(MyCarPagePhotoNavigationParameter parameter) =>
            (await NavigateAsync<MyCarPhotosPageViewModel, MyCarPagePhotoNavigationParameter, NavigationResult<bool>>(parameter))?.Model;

        public async Task<NavigationResult<Unit>> ShowMyGoalsPageAsync() => await
            NavigateResultAsync<MyGoalsPageViewModel, NavigationResult<Unit>>();

        public async Task<NavigationResult<Unit>> ShowMyGoalCreateStepOnePageAsync(
            GoalsNavigationParameter parameter) => await
            NavigateAsync<MyGoalCreateStepOnePageViewModel, GoalsNavigationParameter,
                NavigationResult<Unit>>(
                parameter);

        public async Task<NavigationResult<Unit>> ShowMyGoalCreateStepTwoPageAsync(GoalCreateNavigationParameter parameter) => await
            NavigateAsync<MyGoalCreateStepTwoPageViewModel, GoalCreateNavigationParameter,
                NavigationResult<Unit>>(
                parameter);

        public async Task<bool?> ShowMyCarEditAsync(int garageCarId) =>
            (await NavigateAsync<MyCarEditPageViewModel, NavigationParameter<int>, NavigationResult<bool>>(
                new NavigationParameter<int>(garageCarId)))?.Model;

        public async Task ShowPriceBackdropPageAsync(PriceFilterItemViewModel parameter) =>
            await
                (await Overlay.Show<PriceBackdropPageViewModel, PriceFilterItemViewModel, Unit>(
                        parameter, OverlayLayer.Global))
                .GetResult();

        public Task ShowCarStateBackdropPageAsync(CarStateFilterViewModel parameter) =>
            Overlay.Show<CarStateBackdropPageViewModel, CarStateFilterViewModel>(parameter, OverlayLayer.Global);

        /// <summary>
        /// The three strings travel as one value tuple, title, message and analytic key in that
        /// order, and the overlay's bool result is returned.
        /// </summary>
        public async Task<NavigationResult<bool>> ShowTryAgainPageAsync(string title, string message, string analyticKey) =>
            await (await Overlay.Show<TryAgainPageViewModel, (string, string, string), NavigationResult<bool>>(
                        (title, message, analyticKey), OverlayLayer.Global))
                        .GetResult();

        /// <summary>
        /// Shows a centered "Да"/"Нет" confirm dialog on the global layer with fixed colors. The
        /// dialog's bool answer is returned, and no action callbacks are passed.
        /// </summary>
        public async Task<bool> ConfirmationOfDeletionAsync(string key, string title) =>
            await _dialogsService.NewConfirmAsync(
                key,
                title,
                message: null,
                primaryText: "Да",
                primaryAction: null,
                secondaryText: "Нет",
                secondaryAction: null,
                image: null,
                imageHeight: -1,
                cancelAction: null,
                titleAlignment: HTextAlignment.Center,
                textAlignment: HTextAlignment.Center,
                titleColor: null,
                messageColor: null,
                layer: OverlayLayer.Global,
                overlayBackgroundColor: CoreColors.BgControlMasterPrimary,
                primaryTextButtonColor: CoreColors.TextInverse,
                popupContents: null,
                primaryButtonColor: CoreColors.BgControlDefault,
                secondaryTextButtonColor: CoreColors.TextPrimary);

        /// <summary>
        /// Users who need a base tariff get the payment landing page instead of recommendations.
        /// </summary>
        public Task ShowRecommendationsPageAsync(IEnumerable<CarModelDto> items, bool? useImv)
        {
            if (_settingsService.UserInfo.NeedBaseTariff())
            {
                return ShowPaymentAccessLandingPageAsync();
            }

            return NavigateAsync<RecommendationsPageViewModel, RecommendationsNavigationParameter>(
                new RecommendationsNavigationParameter(items, useImv));
        }

        public async Task<bool> ShowTooltipsAsync(TooltipNavigationParameter parameter) =>
            await (await Overlay.Show<TooltipPageViewModel, TooltipNavigationParameter, bool>(
                    parameter, OverlayLayer.Global))
                .GetResult();

        public async Task ShowMyCarsOnboardingPageAsync(bool carAddedAtLeastOnce, bool back = false)
        {
            var parameter = new MyCarOnboardingNavigationParameter()
            {
                CarAddedAtLeastOnce = carAddedAtLeastOnce,
                IsBack = back
            };
            await NavigateAsync<MyCarsOnboardingViewModel, MyCarOnboardingNavigationParameter>(
                parameter);
        }

        public async Task<bool?> ShowAddMyCarSelectionPageAsync(bool carAddedAtLeastOnce) => (await
                NavigateAsync<AddMyCarSelectionPageViewModel, NavigationParameter<bool>, NavigationResult<bool>>(
                    new NavigationParameter<bool>(carAddedAtLeastOnce)))
                ?.Model;

        /// <summary>
        /// Wraps the single model in a one-item selection model, so the story page opens with just
        /// this story.
        /// </summary>
        public async Task<bool?> ShowStoryPageAsync(InAppCommunicationModel model) =>
            await NavigateAsync<StoryPageViewModel, NavigationParameter<InAppCommunicationSelectedModel>>(
                new NavigationParameter<InAppCommunicationSelectedModel>(
                    new InAppCommunicationSelectedModel()
                    {
                        Model = new[] {model}
                    }));

        public async Task ShowAutotekaAddMyCarsPageAsync(AutotekaAddMyCarsNavigationParameter parameter) => await
            NavigateAsync<AutotekaAddMyCarsPageViewModel, AutotekaAddMyCarsNavigationParameter>(parameter);

        /// <summary>
        /// Goes through the overridden NavigateToTabbedPageAsync, so reaching the default tab also
        /// releases any pending deep links.
        /// </summary>
        private Task StartNavigationAsync() => NavigateToTabbedPageAsync(ConstantsBuild.DefaultTabbedPageTab);

        /// <summary>
        /// Maps each bottom tab to the view model that backs it.
        /// </summary>
        private void RegisterTabs()
        {
            RegisterTabViewModel<HomePageViewModel>(TabMenuItemEnum.Main);
            RegisterTabViewModel<SearchResultPageViewModel>(TabMenuItemEnum.Search);
            RegisterTabViewModel<ServicesPageVm>(TabMenuItemEnum.Services);
            RegisterTabViewModel<FavoritePageViewModel>(TabMenuItemEnum.Favorite);
            RegisterTabViewModel<MarketResultPageViewModel>(TabMenuItemEnum.Market);
        }

        /// <summary>
        /// For a signed-out user whose selected story is shown on every start, stores that story's
        /// id through SettingsService.
        /// </summary>
        private void HandleStoryForUnauthenticatedUser(InAppCommunicationSelectedModel inAppCommunication)
        {
            if (inAppCommunication.Model.IsNullOrEmpty())
            {
                return;
            }

            // The story comes from Model at the selection's Index, so Index is expected to point
            // inside the list.
            var story = inAppCommunication.Model[inAppCommunication.Index];

            if (SettingsService.UserInfo is null && story.ShowRuleType is InAppCommunicationShowRuleType.EveryStart)
            {
                SettingsService.SetStoryIdKey(story.Id.ToString());
            }
        }
    }
}
