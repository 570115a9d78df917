/*
 * Drives a home screen: it builds navigation commands, keeps the widget and story lists in step
 * with settings data, refreshes user-dependent flags, and loads car recommendations behind the
 * "recommender_ab" toggle. In demo mode the constructor returns right after creating the commands,
 * so no subscriptions exist and TariffSection is never assigned. Otherwise FillViewModelAsync is
 * the shared refresh path. It runs on every appearing, on app resume, and for each non-null
 * periodic user info after the first, and it re-collects widgets, recomputes the foreign-IP flag,
 * tracks the toggle and updates the tariff section. Recommendations load on first appearing and
 * again whenever a refresh sees the toggle switch from off to on.
 */
using System.Reactive.Disposables;
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Client;
using Dorvira.Clickstream.Generated.Events;
using DynamicData;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Logger;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Account;
using Galralio.Core.Managers.Recommender;
using Galralio.Core.Managers.Tariffs;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Notifications;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Platform;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Home.Items;
using Galralio.Core.ViewModels.Home.Sections;
using Galralio.Core.ViewModels.Main;
using Galralio.Core.ViewModels.Search.Items;
using Galralio.Core.ViewModels.Settings;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Home;

public class HomePageViewModel : BasePageViewModel,
    ITabSelectionViewModelAware
{
    private readonly IAccountManager _accountManager;
    private readonly IRecommenderManager _recommenderManager;
    /// <summary>
    /// Kept as a field so FillViewModelAsync and the disappearing subscription both run
    /// CollectWidgets through the same command.
    /// </summary>
    private readonly ICommand _collectWidgetsCommand;

    /// <summary>
    /// Holds the whole list from the last load. RecommendedItems wraps at most the first ten, while
    /// ShowRecommendations passes this full array on.
    /// </summary>
    private CarModelDto[] _recommendedCars;
    /// <summary>
    /// Last toggle value seen by FillViewModelAsync. It starts false, so LoadRecommendations does
    /// nothing until a refresh has seen the toggle on.
    /// </summary>
    private bool _hasRecommenderAB;

    public HomePageViewModel(
        IAccountManager accountManager,
        IAuthorizationService authorizationService,
        IRecommenderManager recommenderManager,
        NotificationViewModel notificationVM,
        ITariffsManager tariffsManager)
    {
        // Read once here; ViewAppearing and HandleAppResume rely on this stored value.
        IsDemo = SettingsService.IsDemoAccess;

        _accountManager = accountManager;

        _recommenderManager = recommenderManager;

        NotificationVM = notificationVM;

        OpenSettingsPageCommand = this.CreateCommandFromTask(OpenSettingsPageAsync);
        OpenNotificationsPageCommand = this.CreateCommandFromTask(OpenNotificationsPageAsync);
        OpenStoryPageCommand = this.CreateCommandFromAction<StoryItemViewModel>(OpenStoryPageAsync);
        OpenTrainingPageCommand = this.CreateCommandFromTask(OpenTrainingPageAsync);
        OpenWidgetPageCommand = this.CreateCommandFromTask<WidgetItemViewModel>(ShowWidgetInfoAsync);

        TurnIsForeignIpLabelExpandedCommand = this.CreateCommandFromAction(OnTurnIsForeignIpLabelExpanded);

        OpenMyPromoCodesPageCommand = this.CreateCommandFromTask(OpenMyPromoCodesPageAsync);

        MoreRecommendationsCommand = this.CreateCommandFromTask(ShowMoreRecommendations);
        AllRecommendationsCommand = this.CreateCommandFromTask(ShowAllRecommendations);

        _collectWidgetsCommand = this.CreateCommandFromAction(CollectWidgets);
        // Only the first-appearance subscription below uses this command.
        var loadRecommendationsCommand = this.CreateCommandFromTask(LoadRecommendations);

        // Leaving here skips every subscription, and TariffSection is get-only, so it stays null
        // in demo mode.
        if (IsDemo)
        {
            return;
        }

        // Skip(1) drops the first emitted user info, and each later non-null value refreshes the
        // page with that value passed in.
        authorizationService
            .UserInfoPeriodicObservable
            .Skip(1)
            .Where(userInfo =>  userInfo is not null)
            .SubscribeAsync(FillViewModelAsync)
            .DisposeWith(SubscriptionDisposables);

        // Computed once and captured by the tariff click event factory below.
        var fromPage = RegistrationViews.GetPageName(GetType());

        TariffSection = new TariffStatusSectionViewModel(_accountManager, SettingsService, tariffsManager)
        {
            IsHomePage = true,
            ClickStreamEventClickOnCurrentTariff = () => new LorvitraMainTariffV1(fromPage)
        };

        TariffSection.DisposeWith(SubscriptionDisposables);

        // Only disappearances (false values) pass, after ThrottleMs; the first throttled one is
        // skipped, and each later one re-collects widgets and stories.
        IsAppearingObservable
            .Where(a => !a)
            .ThrottleMs()
            .Skip(1)
            .Subscribe(_ => _collectWidgetsCommand.InvokeCommand())
            .DisposeWith(SubscriptionDisposables);

        // Loads once per page lifetime on first appearance. If the toggle is not yet known to be
        // on, that load returns early and FillViewModelAsync triggers it later.
        IsFirstAppearingObservable
            .Where(a => a)
            .ToSignal()
            .InvokeCommand(loadRecommendationsCommand)
            .DisposeWith(SubscriptionDisposables);

        HProvider.Shared
            .IsAppResumeObservable
            .SubscribeAsync(HandleAppResume)
            .DisposeWith(SubscriptionDisposables);
    }

    [Reactive] public bool IsForeignIp { get; private set; }
    [Reactive] public StoryItemViewModel[] Stories { get; private set; }
    [Reactive] public bool HasStories { get; private set; }
    [Reactive] public WidgetItemViewModel[] Widgets { get; private set; }

    [Reactive] public bool IsPurchaseEnable { get; private set; }

    [Reactive] public bool IsForeignIpLabelExpanded { get; private set; }

    public TariffStatusSectionViewModel TariffSection { get; }

    [Reactive] public NotificationViewModel NotificationVM { get; set; }

    [Reactive] public SearchResultItemViewModel[] RecommendedItems { get; private set; }

    [Reactive] public bool HasRecommendations { get; private set; }

    public ICommand OpenSettingsPageCommand { get; }
    public ICommand OpenNotificationsPageCommand { get; }
    public ICommand OpenStoryPageCommand { get; }
    public ICommand OpenTrainingPageCommand { get; }
    public ICommand OpenWidgetPageCommand { get; }
    public ICommand TurnIsForeignIpLabelExpandedCommand { get; }
    public ICommand OpenMyPromoCodesPageCommand { get; }
    public ICommand MoreRecommendationsCommand { get; }
    public ICommand AllRecommendationsCommand { get; }

    public override void ViewAppearing()
    {
        base.ViewAppearing();

        // Refreshed on every appearing, before the demo check, so demo mode also gets it.
        IsPurchaseEnable = SettingsService.UserInfo.IsPurchaseEnable();

        if (IsDemo)
        {
            return;
        }

        // Not awaited, so ViewAppearing returns before the refresh finishes.
        FillViewModelAsync().FireAndForget();
    }

    public void OnCurrentTabSelected(bool sameTab)
    {
        // Runs on each selection with a null parameter; sameTab is not used.
        ShowInAppCommunicationCommand.InvokeCommand<InAppCommunicationModel[]>(null);
    }

    public void OnCurrentTabUnselected()
    {
    }

    protected override bool OnBackButtonPressed()
    {
        // Short-circuits: when HidingAppNotification returns true, the base back handling never
        // runs.
        return HidingAppNotification()
               || base.OnBackButtonPressed();
    }

    private async Task FillViewModelAsync(Models.Dto.Account.UserInfoModelDto userInfo = default)
    {
        _collectWidgetsCommand.InvokeCommand();

        // Callers from ViewAppearing and HandleAppResume pass nothing, so the stored
        // SettingsService.UserInfo is used.
        userInfo ??= SettingsService.UserInfo;

        // On iOS the flag comes from the resolved network helper's VPN check, falling back to
        // false if none resolves. Other platforms use the user's flag, which is false when absent.
        IsForeignIp = HProvider.Shared.DevicePlatform == HDevicePlatform.iOS
            ? BaseCompositionRoot.Container.Resolve<INetworkHelper>()?.IsVPNConnected() ?? false
            : userInfo?.IsForeignIp ?? false;

        // Only an off-to-on change triggers a load. For example, false then true loads, true then
        // true does not reload, and true then false loads nothing and leaves the existing
        // RecommendedItems in place.
        var useAB = _hasRecommenderAB;
        _hasRecommenderAB = userInfo.FeatureToggle("recommender_ab");

        if (_hasRecommenderAB
            && _hasRecommenderAB != useAB)
        {
            LoadRecommendations().FireAndForget();
        }

        // Awaited last, after widgets, flags and the possible recommendation load have been
        // started.
        await TariffSection.UpdateDataAsync();
    }

    private async Task HandleAppResume(bool isAppResume)
    {
        // A false resume signal or demo mode does nothing.
        if (!isAppResume || IsDemo)
        {
            return;
        }

        await FillViewModelAsync();
    }

    private Task OpenMyPromoCodesPageAsync()
    {
        ClickstreamProvider.Instance.Send(new LorvitraMainPromocodesV0());
        return NavigationManager.NavigateAsync<PromoCodesPageViewModel>();
    }

    private void OnTurnIsForeignIpLabelExpanded()
    {
        IsForeignIpLabelExpanded = !IsForeignIpLabelExpanded;
    }

    private async Task ShowWidgetInfoAsync(WidgetItemViewModel widget)
    {
        ClickstreamProvider.Instance.Send(new LorvitraMainWidgedV2(widget.Model.Id));

        // Launcher widgets open their deep link externally, with null becoming an empty string.
        // Every other type opens in a web view titled with the widget name.
        if (widget.Model.WidgetLinkType == StoryButtonType.Launcher)
        {
            await HProvider.Shared.LauncherOpenAsync(widget.Model.WidgetDeepLink ?? string.Empty);
        }
        else
        {
            await NavigationManager.ShowWebViewsAsync(widget.Model.Name ?? string.Empty, widget.Model.WidgetDeepLink);
        }
    }

    private void CollectWidgets()
    {
        // Widgets are replaced only when the settings list is non-empty and Compare reports
        // different ids. An empty or null list keeps the current widgets.
        var availableVersionWidgets = SettingsService?.WidgetsData;
        var availableVersionWidgetIds = availableVersionWidgets?
            .Select(o => o.Id)
            .VerifyToArray();

        var widgetIds = Widgets?
            .Select(o => o.Model.Id)
            .VerifyToArray();

        if (!availableVersionWidgets.IsNullOrEmpty()
            && !widgetIds.Compare(availableVersionWidgetIds))
        {
            // Ordered by ascending Priority.
            Widgets = availableVersionWidgets
                .Select(w => new WidgetItemViewModel(w))
                .OrderBy(ob => ob.Model.Priority)
                .ToArray();
        }

        // Only story-type in-app communications that show on entering the stories page are kept.
        var availableVersionStories = GetInAppCommunications(a =>
            a.ShowRuleType == InAppCommunicationShowRuleType.OnEnterStoriesPage
            && a.Type == InAppCommunicationType.Story, false);

        var storyIds = availableVersionStories?
            .Select(o => o.Id)
            .VerifyToArray();

        var stories = Stories?
            .Select(o => o.Model.Id)
            .VerifyToArray();

        // The same rule as widgets applies. HasStories is updated only when Stories is replaced,
        // so an empty source does not clear it.
        if (availableVersionStories.IsNullOrEmpty() || stories.Compare(storyIds))
        {
            return;
        }

        Stories = availableVersionStories
            .Select(w => new StoryItemViewModel(w)
            {
                UnViewed = !w.ViewedTime.HasValue
            })
            .OrderBy(ob => ob.Model.Priority)
            .ToArray();

        HasStories = !Stories.IsNullOrEmpty();
    }

    private void OpenStoryPageAsync(StoryItemViewModel story)
    {
        ClickstreamProvider.Instance.Send(new LorvitraMainStoriesV2(story.Model.Id));
        // The index within the current Stories tells the viewer where to start. The story is
        // marked viewed locally before navigating.
        var selectedIndex = Stories.IndexOf(story);
        story.UnViewed = false;

        // Not awaited; this method returns before the story page is shown.
        NavigationManager.ShowInAppCommunicationAsync(new InAppCommunicationSelectedModel
        {
            Model = Stories.Select(a => a.Model).ToArray(),
            Index = selectedIndex
        });
    }

    private Task OpenSettingsPageAsync()
    {
        ClickstreamProvider.Instance.Send(new LorvitraMainSettingsV0());
        return NavigationManager.ShowSettingsPage();
    }

    private Task OpenNotificationsPageAsync()
    {
        ClickstreamProvider.Instance.Send(new LorvitraNotificatonCenterV0());
        // Hands the notification view model's current channels to the notifications page.
        var navigationParam = new NavigationParameter<NotificationChannelDto[]>(NotificationVM.notificationChannels);
        return NavigationManager.NavigateAsync<NotificationsPageViewModel, NavigationParameter<NotificationChannelDto[]>>(navigationParam);
    }

    private Task OpenTrainingPageAsync()
    {
        ClickstreamProvider.Instance.Send(new LorvitraMainNewbieTrainingV0());
        // Not awaited; the returned task is already complete.
        NavigationManager.ShowTrainingPage();
        return Task.CompletedTask;
    }

    private async Task LoadRecommendations()
    {
        // While the toggle is off, the previous _recommendedCars and RecommendedItems stay as they
        // are.
        if (!_hasRecommenderAB)
        {
            return;
        }

        var recommendedCars = await _recommenderManager.GetListAsync();
        _recommendedCars = recommendedCars;

        // One command is created per load and shared by all recommendation items.
        var showRecommendationsActionCommand = this.CreateCommandFromTask<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult>(ShowRecommendationsActionsAsync, null, false);

        var useImv = SettingsService.UserInfo?.UseImv;

        // Keeps the first 10 cars. A null result leaves RecommendedItems null, and the lifted
        // comparison null > 0 then makes HasRecommendations false.
        RecommendedItems = _recommendedCars?
            .Take(10)
            .Select(item => new SearchResultItemViewModel(item, false, SearchResultItemViewModel.SearchResultItemPageType.Undefined, true, false, useImv)
            {
                ShowActionsCommand = showRecommendationsActionCommand
            })
            .ToArray();

        HasRecommendations = RecommendedItems?.Length > 0;
    }

    private Task ShowMoreRecommendations()
    {
        ClickstreamProvider.Instance.Send(new LorvitraRecShowV0("main"));

        return ShowRecommendations();
    }

    private Task ShowAllRecommendations()
    {
        ClickstreamProvider.Instance.Send(new LorvitraRecAllV0("main"));

        return ShowRecommendations();
    }

    private Task ShowRecommendations()
    {
        // Passes the full car list and the UseImv value of the first item, which is null when
        // there are no items.
        return NavigationManager.ShowRecommendationsPageAsync(_recommendedCars, RecommendedItems?.FirstOrDefault()?.UseImv);
    }

    private async Task<SearchResultCarActionsPageNavigationResult> ShowRecommendationsActionsAsync(SearchResultItemViewModel selectedCar)
    {
        // A null selection is logged and yields null. The method returns null in every case, and
        // its work is the navigation.
        if (selectedCar == null)
        {
            logger.InformationEx("selectedCar is null");
            return null;
        }

        ClickstreamProvider.Instance.Send(new LorvitraRecItemClickV1(selectedCar.Id, "main"));

        await ConstUtils.OpenCarAsync(NavigationManager, selectedCar);

        return null;
    }
}
