/*
 * Drives the tabbed main page: tab taps lead to navigation, network-problem toasts are shown and
 * cleared, notification state is polled, and on app resume push-permission changes and VPN state
 * are reported. Behind a feature toggle it also manages a garage badge for the services tab.
 * Nearly all behavior is wired in the constructor as subscriptions to appearing and resume
 * streams, collected in SubscriptionDisposables. _currentTab is written by the tab handler and
 * read by an appearing subscription, and both set ShowGarageBadgeForFirst, so the badge depends on
 * the order of appearances and tab taps.
 */
using DebounceMonitoring;
using Galralio.Core.Common;
using Galralio.Core.Common.Helpers;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Common;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Models.RestResponses.Services;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.BackgroundTask.Interfaces;
using Galralio.Core.Services.ChecksInfo;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Network;
using Galralio.Core.Services.Platform;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Input;
using AppBadges = Galralio.Core.Enums.AppBadges;
using TaskExtensions = Galralio.Core.Extensions.TaskExtensions;

namespace Galralio.Core.ViewModels.Main;

public class MainPageViewModel : BasePageViewModel
{
    #region fields

    private readonly IMobileManager _mobileManager;
    private readonly INotificationsHelper _notificationsHelper;
    private readonly IDialogsService _dialogsService;
    private readonly INetworkService _networkService;
    private readonly ICommonManager _commonManager;
    private readonly IAuthorizationService _authorizationService;
    /// <summary>
    /// Read once from the user's feature toggles, defaulting to false; when false no badge
    /// subscriptions are created and the tab badge handler returns at once.
    /// </summary>
    private readonly bool _myAutoNewEntryPointBadges;
    /// <summary>
    /// Null until the first HandleAppResume call, which only stores the permission rather than
    /// comparing it.
    /// </summary>
    private bool? _isPush;
    /// <summary>
    /// Only updated while the badge toggle is on.
    /// </summary>
    private TabMenuItemEnum _currentTab = ConstantsBuild.DefaultTabbedPageTab;

    #endregion

    public MainPageViewModel(
        IChecksInfoService checksInfoService,
        IMobileManager mobileManager,
        IDialogsService dialogsService,
        INotificationsHelper notificationsHelper,
        INetworkService networkService,
        IAuthorizationService authorizationService,
        ICommonManager commonManager,
        NotificationViewModel notificationVM)
    {
        NotificationVM = notificationVM;
        _mobileManager = mobileManager;
        _dialogsService = dialogsService;
        _networkService = networkService;
        _authorizationService = authorizationService;
        _notificationsHelper = notificationsHelper;
        _commonManager = commonManager;
        checksInfoService.Update();
        
        TabSelectedCommand = this.CreateCommandFromTask<TabMenuItemEnum>(
            OnTabSelected, 
            debounceMs: 500);

        _myAutoNewEntryPointBadges =
            SettingsService.UserInfo.FeatureToggle("my_auto_new_entry_point_badges", false);
        
        HProvider.Shared.IsAppResumeObservable.SubscribeAsync(HandleAppResume)
            .DisposeWith(SubscriptionDisposables);
        
        IsFirstAppearingObservable.SubscribeAsync(static _ => NotificationHelper.Instance.SetBadgeAsync())
            .DisposeWith(SubscriptionDisposables);

        IsAppearingObservable.ToSignal()
            .InvokeCommand(NotificationVM.NotificationHubCommand);

        // Every minute, while NotificationVM has no notification, the badge command refreshes it;
        // polling is skipped while a notification is present.
        Observable.Interval(TimeSpan.FromMinutes(1))
            .Where(_ => !NotificationVM.HasNotification)
            .ToSignal()
            .InvokeCommand(NotificationVM.NotificationBadgeCommand)
            .DisposeWith(SubscriptionDisposables);

        _networkService.CanShowNetworkIssue = true;
        
        // With the tab-mode flag set, the current toast is closed and no check runs; otherwise the
        // network is checked and a danger-colored toast is shown if access is missing.
        IsAppearingObservable
            .Where(a => a)
            .Subscribe(async _ =>
            {
                if (_networkService.ShowNetworkIssueToastWithTabs)
                {
                    await _dialogsService.CloseCurrentToastAsync();
                }

                if (!_networkService.ShowNetworkIssueToastWithTabs && 
                    !await _networkService.CheckAvailableNetworkAccess())
                {
                    _dialogsService.Toast("Проблемы с сетью", null, ToastContainerType.Default, true, true,
                        CoreColors.TextDanger);
                }
            })
            .DisposeWith(SubscriptionDisposables);

        if (_myAutoNewEntryPointBadges)
        {
            // On the first appearance the badge mirrors whether the user's badges equal
            // ServicesMyAutoFirstCarAdded.
            IsFirstAppearingObservable
                .Subscribe(_ =>
                {
                    ShowGarageBadgeForFirst = 
                        SettingsService.UserInfo?.Badges is AppBadges.ServicesMyAutoFirstCarAdded;
                })
                .DisposeWith(SubscriptionDisposables);

            // Skip(1) drops the first appearing value, so this re-shows the badge only on later
            // appearances, after a story id has been stored and while the user is away from the
            // services tab.
            IsAppearingObservable
                .Skip(1)
                .Where(a => a && SettingsService.GarageServiceLocationStoryId is not null && 
                            _currentTab is not TabMenuItemEnum.Services)
                .Subscribe(_ =>
                {
                    ShowGarageBadgeForFirst = true;
                })
                .DisposeWith(SubscriptionDisposables);
        }
    }

    #region Commands

    public ICommand TabSelectedCommand { get; }

    #endregion

    #region Properties

    [Reactive]
    public NotificationViewModel NotificationVM { get; private set; } 

    [Reactive]
    public bool ShowGarageBadgeForFirst { get; private set; } 

    #endregion

    public override void Prepare()
    {
        base.Prepare();
        BaseCompositionRoot.Container.Resolve<IUpdatesBackgroundTask>().Start();
    }

    /// <summary>
    /// Always false; this page's network-problem toasts come from the appearing subscription and
    /// CheckAvailableNetworkAccess.
    /// </summary>
    protected override bool ShouldShowNetworkIssue()
    {
        return false;
    }

    #region Private Methods

    /// <summary>
    /// The network check and badge logic are not awaited, so the returned task reflects only
    /// navigation; each runs synchronously up to its first await, so _currentTab is already updated
    /// when navigation starts.
    /// </summary>
    private Task OnTabSelected(TabMenuItemEnum tab)
    {
        TaskExtensions.FireAndForget(CheckAvailableNetworkAccess());
        TaskExtensions.FireAndForget(OnTabSelectedWithBadges(tab));
        return NavigationManager.NavigateToTabAsync(tab);
    }
    
    private async Task OnTabSelectedWithBadges(TabMenuItemEnum tab)
    {
        if (!_myAutoNewEntryPointBadges)
        {
            return;
        }

        _currentTab = tab;
        
        if (tab != TabMenuItemEnum.Services)
        {
            return;
        }

        // With a story id already stored, opening services just hides the badge.
        if (ShowGarageBadgeForFirst && SettingsService.GarageServiceLocationStoryId is not null)
        {
            ShowGarageBadgeForFirst = false;
        }
        else if (ShowGarageBadgeForFirst && SettingsService.UserInfo?.Badges is AppBadges.ServicesMyAutoFirstCarAdded)
        {
            // If the resource is not a JsonElement or deserializes to null, the method returns
            // with the badge still shown, so the next services tap tries again.
            var resources =
                await _commonManager.GetResourcesAsync(["autoteka_my_auto_entry_point"]);

            if (resources is not JsonElement element)
            {
                return;
            }

            var response = JsonSerializer.Deserialize<ChipResponse>(element);

            if (response is null)
            {
                return;
            }
            
            // Storing the id lets the Skip(1) subscription re-show the badge on later appearances
            // away from services.
            SettingsService.GarageServiceLocationStoryId = response.MyAutoEntryPoint.FirstCarAddedStoryId;
            ShowGarageBadgeForFirst = false;
        }
    }
    
    private async Task CheckAvailableNetworkAccess()
    {
        bool isAvailableNetworkAccess = await _networkService.CheckAvailableNetworkAccess();
        
        // Closes the toast when the network is back and the shown flag is set; shows one when
        // access is missing and neither flag is set. This method never sets the shown flag itself.
        if (_networkService.IsNetworkIssueToastShown && isAvailableNetworkAccess)
        {
            _networkService.IsNetworkIssueToastShown = false;
            await _dialogsService.CloseCurrentToastAsync();
        }
        else if (!_networkService.ShowNetworkIssueToastWithTabs && !_networkService.IsNetworkIssueToastShown && 
                 !isAvailableNetworkAccess)
        {
            _dialogsService.Toast("Проблемы с сетью", null, ToastContainerType.Default, true, true,
                CoreColors.TextDanger);
        }
    }

    private async Task HandleAppResume(bool isAppResume)
    {
        if (isAppResume && _isPush is not null)
        {
            // Значит разрешение уже запрашивалось, проверяем для возможности уведомления сервера о смене
            // информации об устройстве, т.е. изменено разрешение на пуши или приложение и снова вошло в фореграунд
            if (_isPush != _notificationsHelper.Enabled)
            {
                // Sends the negation of the stored value, which on a mismatch equals the new
                // permission state. The stored value is refreshed only after a successful send, so a
                // failed one is sent again on the next resume.
                if (await _mobileManager.SetDevicePushEnabled(!_isPush.Value))
                    _isPush = !_isPush.Value;
            }
        }
        else
        {
            // Сохраняем текущее состояние разрешения на пуши
            _isPush = _notificationsHelper.Enabled;
        }

        // The push bookkeeping above runs for every value; the VPN checks below need a resume and
        // a signed-in user.
        if (!isAppResume || SettingsService.UserInfo is null)
        {
            return;
        }

        // On iOS a connected VPN shows the toast directly; otherwise, including when no
        // INetworkHelper resolves, auth is rechecked and the toast follows if the refreshed user
        // info reports a foreign IP.
        if (!_networkService.IsForeignIp)
        {
            if (HProvider.Shared.DevicePlatform == HDevicePlatform.iOS
                && (BaseCompositionRoot.Container.Resolve<INetworkHelper>()?.IsVPNConnected() ?? false))
            {
                await ShowToastVpnAsync();
            }
            else
            {
                await _authorizationService.CheckAuthAsync();

                if (SettingsService.UserInfo.IsForeignIp == true)
                {
                    await ShowToastVpnAsync();
                }
            }
        }
        else if (HProvider.Shared.DevicePlatform == HDevicePlatform.Android
                 && SettingsService.UserInfo.IsVpnOn())
        {
            await _authorizationService.CheckAuthAsync();
        }
    }

    private async Task ShowToastVpnAsync()
    {
        // Setting the flag first sends later resumes to the foreign-IP branch, so this toast is
        // not repeated from the other branch.
        _networkService.IsForeignIp = true;
        await _dialogsService.ToastAsync("Из-за VPN могут быть ошибки — лучше \nего отключить",
            TimeSpan.FromSeconds(3), ToastContainerType.Default);
    }

    #endregion
}
