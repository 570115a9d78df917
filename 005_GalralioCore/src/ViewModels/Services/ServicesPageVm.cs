/*
 * Builds the list of service tiles for a tab and keeps the support-chat unread badge up to date.
 * In demo mode the list is built once, on first appearance. Otherwise it is rebuilt from every
 * user-info update, throttled to 300 ms. On each non-demo appearance, after a 300 ms delay, the
 * page reloads the support-chat state and, when a feature toggle is on, may show an in-app
 * communication and clear badges. GetItems yields tiles lazily, in a fixed order set by demo mode,
 * user flags, feature toggles and an internal-build rights flag, and ToArray materializes them on
 * each emission.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Account;
using Galralio.Core.Managers.Garage;
using Galralio.Core.Managers.InAppCommunications;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.Navigation;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Network;
using Galralio.Core.Services.Rights;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Services;

public class ServicesPageVm : BasePageViewModel, ITabSelectionViewModelAware
{
    private readonly Galralio.Core.Managers.Account.IAccountManager _accountManager;
    private readonly Galralio.Core.Services.Authorization.IAuthorizationService _authorizationService;
    private readonly Galralio.Core.Navigation.INavigationManager _navigationManager;
    private readonly Galralio.Core.Managers.Garage.IGarageManager _garageManager;
    private readonly Galralio.Core.Services.Settings.ISettingsService _settingsService;
    private readonly Galralio.Core.Services.Network.INetworkService _networkService;
    /// <summary>
    /// This toggle is read once at construction, so later changes to it take effect only in a new
    /// page instance.
    /// </summary>
    private readonly bool _myAutoNewEntryPointBadges;

    public ServicesPageVm(
        INavigationManager navigationManager,
        IRightsService rightsService,
        IAuthorizationService authorizationService,
        IAccountManager accountManager,
        IGarageManager garageManager,
        ISettingsService settingsService,
        INetworkService networkService,
        IMobileManager mobileManager,
        IInAppCommunicationsManager inAppCommunicationsManager)
    {
        _navigationManager = navigationManager;
        _authorizationService = authorizationService;
        _accountManager = accountManager;
        _garageManager = garageManager;
        _settingsService = settingsService;
        _networkService = networkService;
        _myAutoNewEntryPointBadges = SettingsService.UserInfo.FeatureToggle("my_auto_new_entry_point_badges");

        ShowChatPageCommand = this.CreateCommandFromTask(ShowChatPageAsync);

        if (IsDemo)
        {
            // GetItems receives null here. Its property patterns such as userInfo is { ... }
            // evaluate to false for null.
            IsFirstAppearingObservable
                .ToSignal()
                .Select(_ => GetItems(null, rightsService).ToArray())
                .ToPropertyEx(this, vm => vm.Services)
                .DisposeWith(SubscriptionDisposables);
        }
        else
        {
            // The throttle folds bursts of user-info updates into one rebuild per quiet 300 ms.
            // DisposeWith ties the subscription's lifetime to SubscriptionDisposables.
            authorizationService.UserInfoObservable
                .ThrottleMs(300)
                .Select(user => GetItems(user, rightsService).ToArray())
                .ToPropertyEx(this, vm => vm.Services)
                .DisposeWith(SubscriptionDisposables);

            // This runs on every appearance, not only the first, so the unread badge is refreshed
            // whenever the tab is shown again.
            IsAppearingObservable
                .Delay(TimeSpan.FromMilliseconds(300))
                .ToSignal()
                .InvokeCommand(this.CreateCommandFromTask(async () =>
                {
                    SupportChatInfo = await _accountManager.GetSupportChatStateAsync();
                    // The pattern is false for a null model and for a count of zero or less. For
                    // example, 3 unread messages make the badge visible, and a null model hides
                    // it.
                    IsUnreadCountVisible = SupportChatInfo?.UnreadMessage is > 0;
                    if (_myAutoNewEntryPointBadges)
                    {
                        // The managers are constructor parameters captured by this lambda, because
                        // they are not kept in fields.
                        await ShowInAppCommAndClearBadgesAsync(mobileManager, inAppCommunicationsManager);
                    }
                }))
                .DisposeWith(SubscriptionDisposables);
        }
    }

    public ICommand ShowChatPageCommand { get; set; }

    [Reactive]
    public SupportChatInfoModel SupportChatInfo { get; private set; }

    [Reactive]
    public bool IsUnreadCountVisible { get; private set; }

    [ObservableAsProperty]
    public ServicePageItemVm[] Services { get; }

    public void OnCurrentTabSelected(bool sameTab)
    {
        // This runs each time the tab becomes current, including reselection of the same tab,
        // because sameTab is not checked.
        ShowInAppCommunicationCommand.InvokeCommand<InAppCommunicationModel[]>(null);
    }

    public void OnCurrentTabUnselected()
    {
    }

    protected override bool OnBackButtonPressed()
    {
        // Short-circuit evaluation lets a shown app notification consume the back press. The base
        // handling runs only if HidingAppNotification returns false.
        return HidingAppNotification() || base.OnBackButtonPressed();
    }

    private IEnumerable<ServicePageItemVm> GetItems(UserInfoModelDto userInfo, IRightsService rightsService)
    {
        // A null user fails this pattern, so outside demo mode the tile appears only when
        // EnableAutoteka is true.
        if (IsDemo || userInfo is { EnableAutoteka: true })
            yield return new ServicePageItemVm(
                "Проверка автомобиля от\u00A0Автотеки",
                "ic_services_autoteka_small",
                "ic_services_autoteka_big",
                CoreColors.BgServicesAutoteka,
                () => _navigationManager.ShowCarSelectionChecksPageVmAsync(),
                "car_check");

        // The two calls with opposite flags put the credit and garage tiles in swapped slots. With
        // the toggle off, isDefault is true: the garage tile (or nothing) comes second, and the
        // credit tile comes after tariffs. With the toggle on, the order is reversed.
        var isDefault = !userInfo.FeatureToggle("services_my_auto_ab");
        var firstServicePageItemVm = GetFirstServicePageItemVm(!isDefault);
        if (firstServicePageItemVm != null)
            yield return firstServicePageItemVm;

        // The auction tile is hidden in demo mode.
        if (!IsDemo)
            yield return new ServicePageItemVm(
                "Авито\nАукцион",
                "ic_services_auction_small",
                "ic_services_auction_big",
                CoreColors.BgServicesAuction,
                () => _navigationManager.NavigateAuctionAsync(),
                "dorvira_auction");

        yield return new ServicePageItemVm(
            "База\nобъявлений",
            "ic_services_archive_small",
            "ic_services_archive_big",
            CoreColors.BgServicesDatabase,
            () => _navigationManager.ShowCarChecksPageAsync(ChecksType.Link),
            "ad_base_check");

        // The lambda captures userInfo, so the tariff toggle is read at tap time, not when the
        // list is built.
        yield return new ServicePageItemVm(
            "Тарифы",
            "ic_services_cart_small",
            "ic_services_cart_big",
            CoreColors.BgServicesTariff,
            () => ShowTariffs(userInfo),
            "tariffs");

        var secondServicePageItemVm = GetFirstServicePageItemVm(isDefault);
        if (secondServicePageItemVm != null)
            yield return secondServicePageItemVm;

        // This tile passes no large image.
        yield return new ServicePageItemVm(
            "Школа\nЧестных\nперекупов",
            "ic_services_school",
            string.Empty,
            CoreColors.BgServicesSchool,
            () => _navigationManager.ShowSchoolPageAsync(),
            "pre_publish");

        // The logout tile is added only outside demo mode and only when the rights service enables
        // dev tools for internal builds.
        if (IsDemo || !rightsService.DevToolsIsEnableForInternalBuild)
            yield break;

        yield return new ServicePageItemVm(
            "Выход",
            string.Empty,
            string.Empty,
            Color.Pink,
            () => _authorizationService.LogoutAsync(),
            string.Empty);
        // This ends the iteration; the local function below is only a helper.
        yield break;

        // The parameter shadows the outer isDefault. The function captures userInfo from the
        // enclosing method.
        ServicePageItemVm GetFirstServicePageItemVm(bool isDefault)
        {
            if (isDefault)
                return new ServicePageItemVm(
                    "Автокредит\nвашему\nклиенту",
                    "ic_services_more_small",
                    "ic_services_more_big",
                    CoreColors.BgServicesCredit,
                    () => _navigationManager.ShowSpecialProgramsListPageAsync(),
                    "additional_services");

            // Without garage access this returns null, and the caller skips the slot.
            if (userInfo is { IsGarageEnabled: true })
                return new ServicePageItemVm(
                    "Мои авто: учет сделок",
                    "ic_mycars",
                    "ic_mycars",
                    CoreColors.BgServicesMyCar,
                    ShowMyCarsPageAsync,
                    "my_auto");

            return null;
        }
    }

    /// <summary>
    /// The feature toggle chooses between the native tariffs page and a web view. IsProdHost picks
    /// the production or staging address.
    /// </summary>
    private Task ShowTariffs(UserInfoModelDto userInfo)
    {
        var testWebView = userInfo.FeatureToggle("test_tariff_webview");
        if (!testWebView)
            return NavigationManager.ShowTariffsPageAsync();

        var endpoint = _settingsService.IsProdHost
            ? "https://m.dealer-services.example/services/tariffs"
            : "https://m-stg.dealer-services.example/services/tariffs";
        return NavigationManager.ShowWebViewsAsync("Тарифы", endpoint);
    }

    private async Task ShowChatPageAsync()
    {
        ClickstreamProvider.Instance.Send(new LorvitraSupportChatV1("services"));
        // The state is reset before navigation. IsUnreadCountVisible is not changed here; it
        // updates on the next appearance.
        await _accountManager.ResetSupportChatStateAsync();
        await _navigationManager.ShowSupportChatPageAsync();
    }

    private async Task ShowMyCarsPageAsync()
    {
        var hasConnection = await _networkService.CheckConnection();
        // With no connection the method returns silently and shows nothing.
        if (!hasConnection)
            return;

        var onboardingIsEnabled = SettingsService.UserInfo.FeatureToggle("my_auto_onboarding_screen_ab");
        if (!onboardingIsEnabled)
        {
            await _navigationManager.ShowMyCarsPageAsync();
            return;
        }

        // Only up to 10 cars are requested. A null summary aborts navigation.
        var carsSummary = await _garageManager.GetAllAsync(take: 10);
        if (carsSummary == null) return;

        var carAddedAtLeastOnce = carsSummary.CarAddedAtLeastOnce;
        // Onboarding is shown only when no car has ever been added. Otherwise the fetched summary
        // is passed to the cars page.
        if (!carAddedAtLeastOnce)
            await _navigationManager.ShowMyCarsOnboardingPageAsync(carAddedAtLeastOnce);
        else
            await _navigationManager.ShowMyCarsPageAsync(carsSummary);
    }

    private async Task ShowInAppCommAndClearBadgesAsync(IMobileManager mobileManager,
        IInAppCommunicationsManager inAppCommunicationsManager)
    {
        // Without a stored story id, nothing is shown and no badge is cleared.
        if (!SettingsService.GarageServiceLocationStoryId.HasValue)
            return;

        await ConstUtils.ShowInAppCommAndClearBadgesAsync(
            inAppCommunicationsManager,
            SettingsService,
            NavigationManager, mobileManager,
            [AppBadges.ServicesMyAutoFirstCarAdded],
            SettingsService.GarageServiceLocationStoryId.Value);
    }
}
