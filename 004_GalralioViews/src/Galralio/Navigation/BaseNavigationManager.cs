/*
 * Turns typed, parameterized and deep-link navigation calls into NavigationRequest objects and
 * pushes them through a container-resolved router, marshalled onto the main thread inside
 * ThreadSafeNavigation. Before several kinds of navigation, a communication stored in settings
 * under the target view model's type name can replace the navigation entirely. Result-returning
 * navigations attach a TaskCompletionSource to the view model and keep it in a dictionary until
 * the router's PageClosing or PageClosed event completes it. In-app communications are dispatched
 * by type into popups, stories, campaigns or a review flow. That flow runs an evaluation sheet,
 * then a feedback send with a retry popup, then a store prompt.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Logger;
using Galralio.Core.Enums;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Dto.Mobile;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Navigation.ViewModelLoader;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.InAppCommunications;
using Galralio.Core.Services.Platform;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Story;
using Galralio.Core.ViewModels.Support;
using Galralio.Helpers;
using Serilog;

namespace Galralio.Navigation
{
    public abstract partial class BaseNavigationManager
    {
        #region Fields

        /// <summary>
        /// The single router every push, tab switch, close and removal goes through; its
        /// PageClosing and PageClosed events are what complete pending result tasks.
        /// </summary>
        private readonly INavigationRouter _navigationRouter;
        /// <summary>
        /// Pending result awaiters keyed by view model. An entry is added by each result-returning
        /// navigation and removed when that navigation fails, when the same view model is navigated
        /// to again, or by either close handler.
        /// </summary>
        private readonly Dictionary<IBasePageViewModel, TaskCompletionSource<INavigationResult>> _taskCompletionResults;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Starts as a fresh, uncompleted source per instance; the protected setter lets subclasses
        /// replace it.
        /// </summary>
        public TaskCompletionSource<bool> InitTaskCompletionSource { get; protected set; } = new();

        protected ILogger Logger { get; }
        protected IViewModelLoaderService ViewModelLoaderService { get; }

        protected ISettingsService SettingsService { get; }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Resolves its dependencies from the static container, so the container must already be
        /// built when a subclass is constructed.
        /// </summary>
        protected BaseNavigationManager()
        {
            _navigationRouter = BaseCompositionRoot.Container.Resolve<INavigationRouter>();
            Logger = this.Logger();
            ViewModelLoaderService = BaseCompositionRoot.Container.Resolve<IViewModelLoaderService>();

            // These handlers settle the result task of a closing view model and tell the loader
            // service the view model is closed.
            _navigationRouter.PageClosing += OnPageClosing;
            _navigationRouter.PageClosed += OnPageClosed;

            _taskCompletionResults =
                new Dictionary<IBasePageViewModel, TaskCompletionSource<INavigationResult>>();
            SettingsService = BaseCompositionRoot.Container.Resolve<ISettingsService>();
        }

        #endregion Constructor

        #region Abstract

        public abstract Task<ReviewDto> ShowEvaluateBackdropPageAsync(
            EvaluateBackdropPageNavigationParameter parameter,
            OverlayLayer layer = OverlayLayer.Page);

        public abstract Task ShowPopupPageAsync(
            MessageButtonBackdropPageNavigationParameter parameter,
            OverlayLayer layer = OverlayLayer.Page);

        #endregion Abstract

        #region Common

        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Builds an AsRoot request for the view model but does not push it; the virtual overload
        /// only creates the page and lets the router check it as the main page.
        /// </summary>
        public void CheckMainPageOnInit<TViewModel>()
        {
            var request = new NavigationRequest(
                ViewModelLoaderService.LoadViewModel(typeof(TViewModel)),
                NavigationType.AsRoot);

            OnBeforeNavigation(request.ViewModel);
            CheckMainPageOnInit(request);
        }

        public TabMenuItemEnum? GetCurrentTabMenu()
        {
            // Null when no tabbed page has been set on the router.
            return _navigationRouter.TabbedPage?.CurrentTab;
        }

        /// <summary>
        /// The public tab overloads carry no deep-link parameter; only the URI navigation path
        /// passes one.
        /// </summary>
        public virtual Task<bool> NavigateToTabbedPageAsync(TabMenuItemEnum tab)
        {
            return NavigateToTabbedPageAsync(tab, null);
        }

        public Task<bool> NavigateToTabAsync(TabMenuItemEnum tab)
        {
            return NavigateToTabAsync(tab, null);
        }

        /// <summary>
        /// Replaces the navigation stack with the tabbed page as root, opening the given tab; the
        /// URI parameter is handed to the router along with it.
        /// </summary>
        private Task<bool> NavigateToTabbedPageAsync(TabMenuItemEnum tab, UriNavigationParameter uri)
        {
            return RunInThreadSafeNavigationScope(() => _navigationRouter.PushTabbedPageAsRootAsync(tab, uri));
        }

        /// <summary>
        /// Switches the selected tab of an existing tabbed page instead of rebuilding it.
        /// </summary>
        private Task<bool> NavigateToTabAsync(TabMenuItemEnum tab, UriNavigationParameter uri)
        {
            return RunInThreadSafeNavigationScope(() => _navigationRouter.ShowTabAsync(tab, uri));
        }

        #endregion Common

        #region NavigateAsync<TViewModel>

        public async Task<bool> NavigateAsync<TViewModel>(
            NavigationType navigationType = NavigationType.Push,
            TabMenuItemEnum? tab = default)
            where TViewModel : class, IBasePageViewModel
        {
            // A stored communication for this view model's type name is shown instead, and the
            // method reports false without loading the view model.
            if (ShowInAppCommunicationForPage(typeof(TViewModel).Name))
            {
                return false;
            }

            var viewModel = ViewModelLoaderService.LoadViewModel(typeof(TViewModel));

            var request = new NavigationRequest(viewModel, navigationType, tab);

            // On a failed push, NavigatedAsync disposes the freshly loaded view model.
            return await NavigatedAsync(viewModel, request);
        }

        public Task ShowWebViewsAsync(
            string title,
            string url,
            NavigationType navigationType = NavigationType.Push,
            bool isRelativeUrl = true,
            bool useCookies = true,
            bool withOsQuery = false,
            Dictionary<string, string> defaultCookies = null,
            WebViewTargetUrlAction[] targetUrlActions = null,
            bool supportMultipleWindows = true,
            bool centerTitle = false,
            Action<WebViewCallbackData> callbackAction = null)
        {
            // Bundles all web view options into one parameter. Navigation then goes through the
            // parameterized path, so a communication stored under WebViewPageVm's name would
            // intercept it.
            var parameter = new WebViewPageViewModelNavigationParameter(
                title, url, isRelativeUrl, useCookies, withOsQuery, defaultCookies, targetUrlActions,
                supportMultipleWindows, centerTitle, callbackAction);
            return NavigateAsync<WebViewPageVm, WebViewPageViewModelNavigationParameter>(parameter, navigationType);
        }

        /// <summary>
        /// Shows the first image of the communication as a confirm dialog. It returns silently when
        /// either service is not resolved or there are no images. It is marked viewed only for a
        /// logged-in user, and the dialog goes to the global overlay when no user is logged in.
        /// </summary>
        public async Task ShowInAppCommunicationPopupAsync(InAppCommunicationModel inAppCommunication)
        {
            var dialogsService = BaseCompositionRoot.Container.Resolve<IDialogsService>();

            var inAppCommunicationsService = BaseCompositionRoot.Container.Resolve<IInAppCommunicationsService>();

            if (dialogsService == null
                || inAppCommunicationsService == null
                || inAppCommunication.Images.IsNullOrEmpty())
            {
                return;
            }

            // Safe to index because the guard above returned on a null or empty image list.
            var image = inAppCommunication.Images[0];

            // A missing height is passed to the dialog as 0.
            var height = image.ImageHeight ?? 0;

            // When the image has content items, both title and description are start-aligned;
            // otherwise both are centered.
            var alignment = image.ContentItems.IsNotNullOrEmpty() ? HTextAlignment.Start : HTextAlignment.Center;

            var user = SettingsService.UserInfo;
            if (user != null)
            {
                inAppCommunicationsService.SetViewed(inAppCommunication, false);
            }

            ClickstreamProvider.Instance.Send(
                new LorvitraStoriesPageViewV3(inAppCommunication.Id, inAppCommunication.Id, "popup"));

            // Description lines are joined with newlines, e.g. ["a", "b"] becomes "a" and "b" on
            // two lines. The primary button runs OnShowInfo for the same image.
            await dialogsService.NewConfirmAsync(
                "550bb491-292b-478d-9af5-bba2586ea293",
                image?.Title ?? string.Empty,
                image?.Description.IsNotNullOrEmpty() == true
                    ? string.Join(Environment.NewLine, image?.Description)
                    : string.Empty,
                image?.ButtonText,
                async () => await OnShowInfo(image),
                null,
                null,
                image?.Url,
                height,
                null,
                alignment,
                alignment,
                image?.TitleColor,
                image?.DescriptionColor,
                user == null ? OverlayLayer.Global : OverlayLayer.Page,
                primaryButtonColor: null,
                primaryTextButtonColor: null,
                image?.ContentItems);
        }

        /// <summary>
        /// Looks up a blocked communication by view model type name. A null name, a missing key or
        /// a null stored value yield false. If SettingsService or its dictionary is null, the `??
        /// true` lets the check pass, but the lookup then yields null and the method still returns
        /// false. A hit starts the communication without awaiting it and returns true, so the
        /// caller abandons its own navigation.
        /// </summary>
        private bool ShowInAppCommunicationForPage(string vmName)
        {
            if (vmName == null || !(SettingsService?.BlockedInAppCommunications?.ContainsKey(vmName) ?? true)) return false;

            var communication = SettingsService?.BlockedInAppCommunications?[vmName];

            if (communication == null) return false;

            // Wraps the single communication as a one-item selection at index 0, the shape
            // BaseShowInAppCommunication expects.
            var inAppCommunicationSelectedModel = new InAppCommunicationSelectedModel
            {
                Model = new[] { communication },
                Index = 0
            };

            BaseShowInAppCommunication(inAppCommunicationSelectedModel).FireAndForget();
            
            return true;
        }

        /// <summary>
        /// Picks Model[Index], so Index must lie within Model, and dispatches by communication
        /// type. A type without a case here does nothing.
        /// </summary>
        protected async Task BaseShowInAppCommunication(InAppCommunicationSelectedModel inAppCommunication)
        {
            if (inAppCommunication.Model.IsNullOrEmpty())
            {
                return;
            }

            var model = inAppCommunication.Model[inAppCommunication.Index];

            var inAppCommunicationsService = BaseCompositionRoot.Container.Resolve<IInAppCommunicationsService>();

            switch (model.Type)
            {
                case InAppCommunicationType.Review:
                    // Marked viewed before the evaluation sheet is awaited, so it counts as viewed
                    // even if the user dismisses the sheet.
                    inAppCommunicationsService?.SetViewed(model, false);
                    await RequestInAppReviewAsync(model);

                    break;
                case InAppCommunicationType.StoreReview:
                    inAppCommunicationsService?.SetViewed(model, false);
                    // Goes straight to the platform review request without the evaluation sheet or
                    // analytics event.
                    StoreReview();
                    break;
                case InAppCommunicationType.LantaRo:
                    // A LantaRo communication without a campaign name does nothing and is not
                    // marked viewed.
                    if (!string.IsNullOrEmpty(model.LantaRoCampaign))
                    {
                        ClickstreamProvider.Instance.Send(new LorvitraStoriesPageViewV3(model.Id, model.Id, "welrafen"));

                        var lantaRo = BaseCompositionRoot.Container.Resolve<ILantaRoService>();

                        // The user id is passed as a campaign property only when a user is logged
                        // in; the campaign starts either way.
                        var user = SettingsService.UserInfo;
                        if (user != null)
                        {
                            var userId = user.UserId;
                            lantaRo?.SetProperties(
                                new Dictionary<string, object>
                                {
                                    { "GalralioUserIdUXF", userId }
                                }
                            );
                        }

                        inAppCommunicationsService?.SetViewed(model, false);

                        lantaRo?.StartCampaign(model.LantaRoCampaign);
                    }
                    break;
                case InAppCommunicationType.Popup:
                    await ShowInAppCommunicationPopupAsync(inAppCommunication.Model[inAppCommunication.Index]);

                    break;

                // The whole selection, including Index, goes to the story page. The parameterized
                // NavigateAsync skips the blocked-communication check for StoryPageViewModel, so
                // this navigation is not intercepted by a communication stored under the story
                // page's name.
                case InAppCommunicationType.Story:
                    NavigateAsync<StoryPageViewModel, NavigationParameter<InAppCommunicationSelectedModel>>
                            (new NavigationParameter<InAppCommunicationSelectedModel>(inAppCommunication))
                        .FireAndForget();
                    break;
            }
        }

        /// <summary>
        /// Sends the button-click event with the given rate and comment, then requests the store
        /// review; all of it runs synchronously and a completed task is returned.
        /// </summary>
        private Task StoreReviewAsync(ReviewDto result)
        {
            ClickstreamProvider.Instance.Send(
                new LorvitraPopupInfoActionV5(
                    "button_click",
                    result.Rate,
                    result.Comment
                ));
            StoreReview();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Resolves the review service on each call; if the container returns null, nothing is
        /// requested.
        /// </summary>
        private void StoreReview()
        {
            Logger.Information("RequestReview");
            BaseCompositionRoot.Container.Resolve<IAppReviewService>()?.RequestReview();
        }

        /// <summary>
        /// Runs the in-app review flow. A page-view event is sent, then the evaluation sheet is
        /// shown on the global layer with an empty ReviewDto. Only a returned rating above zero
        /// continues to sending feedback and the store prompt.
        /// </summary>
        private async Task RequestInAppReviewAsync(InAppCommunicationModel model)
        {
            ClickstreamProvider.Instance.Send(new LorvitraStoriesPageViewV3(model.Id, model.Id, "store_review"));

            var param = new EvaluateBackdropPageNavigationParameter(
                "Как вам Galralio?", new ReviewDto())
            {
                Subtitle = "Оцените вашу работу с приложением. Это поможет нам сделать его лучше.",
                ButtonText = "Отправить",
                Placeholder = "Расскажите, что особенно нравится, а\u00A0что\u00A0— не\u00A0очень",
                ErrorText = "Без оценки никак",
                AnalyticsType = "in_app_evaluation",
                CheckCanEvaluate = false
            };
            var result = await ShowEvaluateBackdropPageAsync(param, OverlayLayer.Global);

            // A dismissed sheet (null) or a zero rating ends the flow without sending anything.
            if (result != null && result.Rate > 0)
            {
                var feedbackStubDto = new StoreFeedbackStubDto
                {
                    PopupId = model.Id,
                    Rate = result.Rate,
                    Comment = result.Comment
                };
                // The boolean from the mobile manager decides the path: true goes straight to the
                // store prompt, false shows the retry popup.
                var result1 = await BaseCompositionRoot.Container
                    .Resolve<IMobileManager>()
                    .SendStoreFeedbackStubAsync(feedbackStubDto);
                // If sending fails, a retry popup is shown. Its button sends the feedback again and,
                // once it is sent, goes on to the store prompt.
                if (!result1)
                {
                    await ShowPopupPageAsync(new MessageButtonBackdropPageNavigationParameter(
                        "no_connection",
                        "Не получилось отправить отзыв",
                        "Возможно, случился какой-то сбой. Отправьте отзыв еще раз или загляните позже.",
                        "Попробовать еще",
                        primaryAction: async () =>
                        {
                            // The retry re-sends the same DTO; if that attempt also fails, the
                            // action simply ends and no further popup appears.
                            if (await BaseCompositionRoot.Container
                                    .Resolve<IMobileManager>()
                                    .SendStoreFeedbackStubAsync(feedbackStubDto))
                            {
                                await PrepareForStoreReview(result);
                            }
                        },
                        primaryButtonColor: CoreColors.BgControlDefault,
                        cancelAction: async () => ClickstreamProvider.Instance.Send(
                            new LorvitraPopupInfoActionV5(
                                "close",
                                result.Rate,
                                result.Comment,
                                "no_connection"
                        ))), OverlayLayer.Global);
                    // Returning here keeps the store prompt from showing until a retry succeeds.
                    return;
                }

                await PrepareForStoreReview(result);
            }
        }

        /// <summary>
        /// Chooses the follow-up popup from the rating. Text and button label depend on Android
        /// versus other platforms, and the primary button leads to StoreReviewAsync. Ratings 1 to 3
        /// get a thank-you popup with no primary action instead, so they never reach the store
        /// review request.
        /// </summary>
        private async Task PrepareForStoreReview(ReviewDto result)
        {
            var description = HProvider.Shared.DevicePlatform == HDevicePlatform.Android
                ? "Оставьте отзыв в\u00A0магазине приложений\u00A0— что хорошего в\u00A0Galralio и\u00A0как приложение вам помогает."
                : "Расскажите в App Store, что хорошего в\u00A0Galralio и как приложение вам помогает.";
            var buttonText = HProvider.Shared.DevicePlatform == HDevicePlatform.Android
                ? "В магазин приложений"
                : "Оставить отзыв";

            var param = new MessageButtonBackdropPageNavigationParameter(
                "app_evaluation_send_store",
                "Поделитесь мнением с другими",
                description,
                buttonText,
                primaryAction: async () => await StoreReviewAsync(result),
                cancelAction: async () => ClickstreamProvider.Instance.Send(
                    new LorvitraPopupInfoActionV5(
                        "close",
                        result.Rate,
                        result.Comment,
                        "app_evaluation_send_store"
                    )));
            // Example: Rate 2 replaces the popup with the thank-you version; Rate 4 keeps the
            // store prompt. If result were null, both lifted comparisons are false and the store
            // prompt stays.
            if (result?.Rate <= 3 && result?.Rate >= 1)
            {
                param = new MessageButtonBackdropPageNavigationParameter(
                    "app_evaluation_send_store",
                    "Спасибо, что\u00A0поделились",
                    "Так мы будем знать, над чем стоит поработать в первую очередь.",
                    cancelAction: async () => ClickstreamProvider.Instance.Send(
                        new LorvitraPopupInfoActionV5(
                            "close",
                            result.Rate,
                            result.Comment,
                            "app_evaluation_send_store"
                        )));
            }

            await ShowPopupPageAsync(param, OverlayLayer.Global);
        }

        /// <summary>
        /// Button handler of the communication popup. A null image does nothing. Otherwise an
        /// action event is sent and the behaviour is chosen by button type; a button type not
        /// listed throws ArgumentOutOfRangeException from inside the dialog action.
        /// </summary>
        private async Task OnShowInfo(StoryImageModel item)
        {
            if (item == null)
            {
                return;
            }

            ClickstreamProvider.Instance.Send(new LorvitraStoriesPageActionV3("target_button", item.Id, item.Id, "popup"));

            switch (item.StoryButtonType)
            {
                case StoryButtonType.Launcher:
                    if (item.ButtonLink.IsNotNullOrEmpty())
                    {
                        // Opens the link through the platform launcher, only when the link is
                        // non-empty.
                        await HProvider.Shared.LauncherOpenAsync(item.ButtonLink);
                    }

                    break;
                case StoryButtonType.WebView:
                    // Passes isRelativeUrl as false, so the button link is treated as a full
                    // address.
                    await ShowWebViewsAsync(item.Title, item.ButtonLink, NavigationType.Push, false);
                    break;
                case StoryButtonType.CloseToRootAndNavigateToTab:
                    if (item.ButtonLink != null)
                    {
                        // new Uri throws UriFormatException for a malformed or relative link; a
                        // valid one goes through the full deep-link routing below.
                        await NavigateAsync(new Uri(item.ButtonLink));
                    }

                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Maps the view model returned by NavigateOrDisposeViewModelAsync to a success flag; null
        /// means the push failed and the view model was disposed.
        /// </summary>
        private async Task<bool> NavigatedAsync<TViewModel>(TViewModel viewModel, NavigationRequest request)
            where TViewModel : class, IBasePageViewModel
        {
            return await NavigateOrDisposeViewModelAsync(viewModel, request) != null;
        }

        #endregion NavigateAsync<TViewModel>

        #region NavigateAsync(Uri uri)

        /// <summary>
        /// Routes a deep link, with checks in this order: purchase-gated links, unknown paths,
        /// blocked communications, the stories popup shortcut, tab-registered view models, and
        /// finally a plain push. The loaded view model receives the UriNavigationParameter built
        /// here.
        /// </summary>
        public async Task<bool> NavigateAsync(
            Uri uri,
            PagesTypeEnum? pageType = default,
            int? advertId = default)
        {
            var param = new UriNavigationParameter(uri, pageType, advertId);

            // When purchases are not enabled for the user, a link from the purchase list reports
            // true as if handled, but nothing is shown.
            if (!SettingsService.UserInfo.IsPurchaseEnable() &&
                Constants.DeepLinks.LinksWithPurchaseInfo.Contains(param.UriPath))
            {
                return true;
            }

            var vmType = RegistrationViews.GetVmType(param.UriPath);

            // Paths with no registered view model type are rejected.
            if (vmType == null)
            {
                return false;
            }

            if (ShowInAppCommunicationForPage(vmType.Name))
            {
                return false;
            }

            // For a stories link resolved to the loading page, a Popup-type communication is shown
            // as a popup for a logged-in user instead of opening the loading page.
            if (param.UriPath == "stories" && vmType == typeof(DeeplinkLoadingPageVm))
            {
                var currentInAppCommunication = await InAppCommunicationsHelper.GetInAppCommunicationByIdAsync(param);
                
                if (SettingsService.UserInfo != null &&
                    currentInAppCommunication?.Type == InAppCommunicationType.Popup)
                {
                    await ShowInAppCommunicationPopupAsync(currentInAppCommunication);

                    return false;
                }
            }

            // View models registered to a tab are opened as that tab rather than pushed as pages.
            var tabMenuItem = _navigationRouter.GetRegisteredViewModelTab(vmType);
            if (tabMenuItem != null)
            {
                if (_navigationRouter.IsTabbedPageSet && _navigationRouter.IsTabbedPageAppeared)
                {
                    return await NavigateToTabAsync(tabMenuItem.Value, param);
                }

                // If the tabbed page is set but has not appeared yet, neither branch runs and the
                // view model is pushed as an ordinary page below.
                if (!_navigationRouter.IsTabbedPageSet)
                {
                    return await NavigateToTabbedPageAsync(tabMenuItem.Value, param);
                }
            }

            var viewModel = ViewModelLoaderService.LoadViewModel(vmType, param);

            var request = new NavigationRequest(viewModel, NavigationType.Push);

            return await NavigatedAsync(viewModel, request);
        }

        #endregion NavigateAsync(Uri uri)

        #region NavigateAsync<TViewModel, TParameter>

        /// <summary>
        /// Returns true only when the parameterized view model was pushed; on failure it has
        /// already been disposed.
        /// </summary>
        public async Task<bool> NavigateAsync<TViewModel, TParameter>(
            TParameter parameter,
            NavigationType navigationType = NavigationType.Push,
            TabMenuItemEnum? tab = default)
            where TViewModel : class, IBasePageViewModel
            where TParameter : class, INavigationParameter
        {
            // The story page is exempt from the blocked-communication check.
            if (typeof(TViewModel).Name != nameof(StoryPageViewModel)
                && ShowInAppCommunicationForPage(typeof(TViewModel).Name))
            {
                return false;
            }

            var viewModelWithParameter =
                ViewModelLoaderService.LoadViewModel<TParameter>(typeof(TViewModel), parameter);

            var request = new NavigationRequest(viewModelWithParameter, navigationType, tab);

            return await NavigateOrDisposeViewModelAsync<TViewModel, TParameter>(viewModelWithParameter, request) != null;
        }

        /// <summary>
        /// Same push as the parameterized NavigateAsync but without the blocked-communication
        /// check, returning the live view model, or null after disposal when the push fails.
        /// </summary>
        public async Task<TViewModel> NavigateToVmAsync<TViewModel, TParameter>(
            TParameter parameter,
            NavigationType navigationType = NavigationType.Push,
            TabMenuItemEnum? tab = default)
            where TViewModel : class, IBasePageViewModel
            where TParameter : class, INavigationParameter
        {
            var viewModelWithParameter =
                ViewModelLoaderService.LoadViewModel<TParameter>(typeof(TViewModel), parameter);

            var request = new NavigationRequest(viewModelWithParameter, navigationType, tab);
            
            return await NavigateOrDisposeViewModelAsync<TViewModel, TParameter>(viewModelWithParameter, request);
        }

        #endregion NavigateAsync<TViewModel, TParameter>

        #region NavigateAsync<TViewModel, TResult>

        /// <summary>
        /// Pushes a view model and waits until it closes, returning its result. The loaded view
        /// model must implement IBasePageViewModelResult&lt;TResult&gt;, otherwise an exception is
        /// thrown. Returns null when the push fails or the page closes without a result.
        /// </summary>
        public async Task<TResult> NavigateResultAsync<TViewModel, TResult>(
            NavigationType navigationType = NavigationType.Push,
            TabMenuItemEnum? tab = default)
            where TViewModel : class, IBasePageViewModel
            where TResult : class, INavigationResult
        {
            var viewModel = ViewModelLoaderService.LoadViewModel(typeof(TViewModel));

            if (viewModel is not IBasePageViewModelResult<TResult> resultViewModel)
            {
                throw new Exception(
                    $"Can't navigate to {typeof(TViewModel)} because ViewModel don't use IBasePageViewModelResult<TResult>");
            }

            var taskCompletionSource = new TaskCompletionSource<INavigationResult>();
            // Hands the view model the completion source so its own result can reach the awaiting
            // caller.
            resultViewModel.CloseCompletionSource = taskCompletionSource;

            // Settles any earlier awaiter for the same view model with null, so it is not left
            // waiting and the Add below does not throw on a duplicate key.
            if (_taskCompletionResults.ContainsKey(resultViewModel)
                && _taskCompletionResults.Remove(resultViewModel, out var resultTcs))
            {
                resultTcs?.TrySetResult(null);
            }

            _taskCompletionResults.Add(resultViewModel, taskCompletionSource);

            var request = new NavigationRequest(resultViewModel, navigationType, tab);
            // A failed push has already disposed the view model inside NavigatedAsync; here only
            // the pending entry is cleaned up.
            if (!await NavigatedAsync(viewModel, request))
            {
                if (_taskCompletionResults.ContainsKey(resultViewModel)
                    && _taskCompletionResults.Remove(resultViewModel, out var pendingTcs))
                {
                    pendingTcs?.TrySetResult(null);
                }

                return default;
            }

            // Completes when OnBeforeCloseViewModel sets null (closed without a result) or
            // OnAfterCloseViewModel sets the view model's Result. With ConfigureAwait(false) the
            // caller may resume off the UI thread.
            var result = await taskCompletionSource.Task.ConfigureAwait(false);
            // A null result stays null; a non-null result of another type throws
            // InvalidCastException.
            return (TResult)result;
        }

        /// <summary>
        /// Parameterized twin of NavigateResultAsync. The view model must implement
        /// IBasePageViewModel&lt;TParameter, TResult&gt;, and pending entries are handled the same
        /// way.
        /// </summary>
        public async Task<TResult> NavigateAsync<TViewModel, TParameter, TResult>(
            TParameter parameter,
            NavigationType navigationType = NavigationType.Push,
            TabMenuItemEnum? tab = default)
            where TViewModel : class, IBasePageViewModel
            where TParameter : class, INavigationParameter
            where TResult : class, INavigationResult
        {
            var viewModelWithParameter =
                ViewModelLoaderService.LoadViewModel<TParameter>(typeof(TViewModel), parameter);

            if (viewModelWithParameter is not IBasePageViewModel<TParameter, TResult> resultViewModel)
            {
                throw new Exception(
                    $"Can't navigate to {typeof(TViewModel)} because ViewModel don't use IBasePageViewModelResult<TParameter, TResult>");
            }

            var taskCompletionSource = new TaskCompletionSource<INavigationResult>();
            resultViewModel.CloseCompletionSource = taskCompletionSource;

            if (_taskCompletionResults.ContainsKey(resultViewModel)
                && _taskCompletionResults.Remove(resultViewModel, out var resultTcs)
                && resultTcs != null)
            {
                resultTcs.TrySetResult(null);
            }

            _taskCompletionResults.Add(resultViewModel, taskCompletionSource);

            var request = new NavigationRequest(viewModelWithParameter, navigationType, tab);
            if (!await NavigatedAsync(viewModelWithParameter, request))
            {
                if (_taskCompletionResults.ContainsKey(resultViewModel)
                    && _taskCompletionResults.Remove(resultViewModel, out var pendingTcs)
                    && pendingTcs != null)
                {
                    pendingTcs.TrySetResult(null);
                }

                return default;
            }

            var result = await taskCompletionSource.Task.ConfigureAwait(false);
            return (TResult)result;
        }

        #endregion NavigateAsync<TViewModel, TResult>

        #region NavigateAsync(NavigationRequest request)

        /// <summary>
        /// Sets the root flag according to the navigation type, then pushes through the router on
        /// the main thread. On success it also waits for the view model's InitializeTask, so
        /// callers resume only after initialization.
        /// </summary>
        public async Task<bool> NavigateAsync(NavigationRequest request)
        {
            OnBeforeNavigation(request.ViewModel);

            switch (request.NavigationType)
            {
                case NavigationType.Insert:

                    // An insert needs an anchor page; without one nothing is pushed and false is
                    // returned.
                    if (request.BeforeViewModel is null)
                    {
                        return false;
                    }

                    if (request.BeforeViewModel.IsRootPage)
                    {
                        // Example: with A as root, inserting X before A makes X the root and
                        // clears A's flag; inserting before a non-root page leaves both flags
                        // unchanged.
                        request.ViewModel.IsRootPage = true;
                        request.BeforeViewModel.IsRootPage = false;
                    }

                    break;

                default:
                    // Push and other non-insert types mark the view model as root only for AsRoot.
                    request.ViewModel.IsRootPage = request.NavigationType == NavigationType.AsRoot;
                    break;
            }

            bool result;

            result = await RunInThreadSafeNavigationScope(() => _navigationRouter.PushAsync(request));

            if (!result)
            {
                return false;
            }

            // If InitializeTask never completes, this navigation call never returns.
            await request.ViewModel.InitializeTask.ConfigureAwait(false);

            return true;
        }

        #endregion NavigateAsync(NavigationRequest request)

        #region InsertPageAsync

        /// <summary>
        /// Inserts a new page before the given view model; failure disposes the new view model and
        /// yields false.
        /// </summary>
        public async Task<bool> InsertPageAsync<TViewModel>(IBasePageViewModel beforeViewModel)
            where TViewModel : class, IBasePageViewModel
        {
            var viewModel = ViewModelLoaderService.LoadViewModel(typeof(TViewModel));

            var request = new NavigationRequest(
                viewModel,
                NavigationType.Insert,
                beforeViewModel: beforeViewModel);


            return await NavigatedAsync(viewModel, request);
        }

        public async Task<bool> InsertPageAsync<TViewModel, TParameter>(
            TParameter parameter,
            IBasePageViewModel beforeViewModel)
            where TViewModel : class, IBasePageViewModel
            where TParameter : class, INavigationParameter
        {
            // Success flag over InsertPageVmAsync, which returns null on failure.
            return await InsertPageVmAsync<TViewModel, TParameter>(parameter, beforeViewModel) != null;
        }

        public async Task<TViewModel> InsertPageVmAsync<TViewModel, TParameter>(
            TParameter parameter,
            IBasePageViewModel beforeViewModel)
            where TViewModel : class, IBasePageViewModel
            where TParameter : class, INavigationParameter
        {
            var viewModel =
                ViewModelLoaderService.LoadViewModel<TParameter>(typeof(TViewModel), parameter);

            var request =
                new NavigationRequest(
                    viewModel,
                    NavigationType.Insert,
                    beforeViewModel: beforeViewModel);

            return await NavigateOrDisposeViewModelAsync<TViewModel, TParameter>(viewModel, request);
        }

        #endregion InsertPageAsync

        #region Private Helpers

        /// <summary>
        /// Pushes the request, disposing the view model and returning null on failure. The cast
        /// holds because the view model was loaded from typeof(TViewModel).
        /// </summary>
        private async Task<TViewModel> NavigateOrDisposeViewModelAsync<TViewModel, TParameter>(
            IBasePageViewModel<TParameter> viewModel, NavigationRequest request)
            where TViewModel : class, IBasePageViewModel
            where TParameter : class, INavigationParameter
        {
            if (!await NavigateAsync(request))
            {
                viewModel.Dispose();
                return default;
            }

            return (TViewModel)viewModel;
        }

        private async Task<TViewModel> NavigateOrDisposeViewModelAsync<TViewModel>(
            TViewModel viewModel, NavigationRequest request) where TViewModel : class, IBasePageViewModel
        {
            if (!await NavigateAsync(request))
            {
                viewModel.Dispose();
                return default;
            }

            return viewModel;
        }

        #endregion

        #region CanGoBack

        /// <summary>
        /// Delegates the back-stack check to the router.
        /// </summary>
        public bool CanGoBack() => _navigationRouter.CanGoBack();

        #endregion CanGoBack

        #region RemoveBetweenCurrentAndRootAsync

        /// <summary>
        /// Runs inside ThreadSafeNavigation but, unlike RunInThreadSafeNavigationScope, is not
        /// explicitly marshalled onto the main thread.
        /// </summary>
        protected Task CloseViewModelAsync(IBasePageViewModel viewModel)
        {
            return ThreadSafeNavigation.InvokeAsync(() => _navigationRouter.CloseAsync(viewModel));
        }

        /// <summary>
        /// The overloads converge on the generic one below; without a handler, every candidate page
        /// is accepted.
        /// </summary>
        public Task RemoveBetweenCurrentAndRootAsync(IBasePageViewModel viewModel)
        {
            return RemoveBetweenCurrentAndRootAsync<IBasePageViewModel>(viewModel);
        }

        public Task RemoveBetweenCurrentAndRootAsync(
            IBasePageViewModel viewModel,
            Func<IBasePageViewModel, bool> canDeleteHandler)
        {
            return RemoveBetweenCurrentAndRootAsync<IBasePageViewModel>(viewModel, canDeleteHandler);
        }

        public Task RemoveBetweenCurrentAndRootAsync<TViewModel>(IBasePageViewModel viewModel)
            where TViewModel : class, IBasePageViewModel
        {
            return RemoveBetweenCurrentAndRootAsync<TViewModel>(viewModel, vm => true);
        }

        /// <summary>
        /// The router receives both the view model and canDeleteHandler; the handler is asked per
        /// candidate page, typed as TViewModel.
        /// </summary>
        public Task RemoveBetweenCurrentAndRootAsync<TViewModel>(
            IBasePageViewModel viewModel,
            Func<TViewModel, bool> canDeleteHandler)
            where TViewModel : class, IBasePageViewModel
        {
            return ThreadSafeNavigation.InvokeAsync(() =>
                _navigationRouter.RemoveBetweenCurrentAndRootAsync(viewModel, canDeleteHandler));
        }

        #endregion RemoveBetweenCurrentAndRootAsync

        #region Helpers

        /// <summary>
        /// Runs while a page is closing, and only for result view models that have no Result yet.
        /// The awaiter is completed with null and the loader is told the view model closed. When a
        /// Result is already set, the entry is left for OnAfterCloseViewModel to deliver it.
        /// </summary>
        private void OnBeforeCloseViewModel<TViewModel>(TViewModel viewModel)
            where TViewModel : class, IBasePageViewModel
        {
            if (viewModel is not IBasePageViewModelResult<INavigationResult> resultViewModel)
            {
                return;
            }

            if (resultViewModel.Result != null)
            {
                return;
            }

            if (_taskCompletionResults.Remove(viewModel, out var tcs))
            {
                tcs?.TrySetResult(null);
            }

            ViewModelLoaderService.CloseViewModel(viewModel);
        }

        /// <summary>
        /// Runs after a page closes. A still-pending entry is completed with the view model's
        /// Result, and the loader is then told the view model closed.
        /// </summary>
        private void OnAfterCloseViewModel<TViewModel>(TViewModel viewModel)
            where TViewModel : class, IBasePageViewModel
        {
            if (_taskCompletionResults.Remove(viewModel, out var tcs))
            {
                if (viewModel is IBasePageViewModelResult<INavigationResult> resultViewModel)
                {
                    tcs?.TrySetResult(resultViewModel.Result);
                }
            }

            ViewModelLoaderService.CloseViewModel(viewModel);
        }

        /// <summary>
        /// Wraps a router call in ThreadSafeNavigation, running it directly when already on the
        /// main thread and otherwise marshalling it onto the main thread; the handler's boolean is
        /// passed back unchanged.
        /// </summary>
        private async Task<bool> RunInThreadSafeNavigationScope(Func<Task<bool>> handler)
        {
            if (HProvider.Shared.IsMainThread)
            {
                return await ThreadSafeNavigation.InvokeAsync(async () => await handler());
            }

            return
                await ThreadSafeNavigation.InvokeAsync(async () =>
                {
                    return await HProvider.Shared.InvokeOnMainThreadAsync(async () => await handler());
                });
        }

        /// <summary>
        /// Virtual so platform managers can change how the initial main page is checked; only the
        /// router's CreatePage and CheckMainPage are used here.
        /// </summary>
        public virtual void CheckMainPageOnInit(NavigationRequest request)
        {
            _navigationRouter.CheckMainPage(_navigationRouter.CreatePage(request.ViewModel));
        }

        protected void OnBeforeNavigation<TViewModel>(TViewModel viewModel)
            where TViewModel : class, IBasePageViewModel
        {
        }

        /// <summary>
        /// Registers which tab a view model type belongs to; URI navigation reads this through
        /// GetRegisteredViewModelTab to open tabs instead of pushing pages.
        /// </summary>
        protected void RegisterTabViewModel<TViewModel>(TabMenuItemEnum tab)
            where TViewModel : IBasePageViewModel =>
            _navigationRouter.RegisterTabViewModel<TViewModel>(tab);

        #endregion Helpers

        #region NavigationRouterHandlers

        /// <summary>
        /// The router raises this before the page is gone, letting result-less view models release
        /// their awaiters early.
        /// </summary>
        private void OnPageClosing(object sender, RouterNavigationEventArgs e)
        {
            OnBeforeCloseViewModel(e.ViewModel);
        }

        /// <summary>
        /// The router raises this once the page is gone; any remaining awaiter receives the view
        /// model's Result here.
        /// </summary>
        private void OnPageClosed(object sender, RouterNavigationEventArgs e)
        {
            OnAfterCloseViewModel(e.ViewModel);
        }

        #endregion NavigationRouterHandlers
    }
}
