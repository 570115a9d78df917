/*
 * Drives the tariffs page: it loads tariff groups and the free tariff into item view models,
 * tracks network and app-version state, and opens the tariff selection, comparison,
 * postponed-publication and callback screens. LoadItems, called by the base refresh view model,
 * caches the response in _tariffsData, which the comparison screen reads later. Outside demo mode,
 * every page appearance runs UpdateDataAsync to pick a content, no-internet or update-app state
 * and to detect a newly enabled DelayOn flag after a web-view payment. A throttled appearance
 * handler also refreshes the group at BusinessIndex. ViewAppearing loads the callback form status
 * that ReturnCallAsync needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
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
using Galralio.Core.Managers.Auction;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Managers.Payment;
using Galralio.Core.Managers.Tariffs;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Models.RestResponses.Tariffs;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Network;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Controls;
using Galralio.Core.ViewModels.Tariffs.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Tariffs;

public class NewTariffsPageViewModel : BaseRefreshItemsPageVm<NewTariffsGroupItemViewModel>
{
    /// <summary>
    /// Position in Items of the group that is refreshed again on each appearance.
    /// </summary>
    private const int BusinessIndex = 2;
    private readonly IAccountManager _accountManager;
    private readonly ISettingsService _settingsService;
    private readonly IAuthorizationService _authorizationService;
    private readonly IPaymentManager _paymentManager;
    private readonly IDialogsService _dialogsService;
    private readonly INetworkService _networkService;
    private readonly ITariffsManager _tariffManager;
    private readonly IAuctionManager _auctionManager;
    /// <summary>
    /// Latest successful tariffs response; still null until LoadItems gets a usable table, and
    /// handed as-is to the comparison page.
    /// </summary>
    private NewTariffsResponse? _tariffsData;
    private CallbackCallResponse? _callbackCallInfo;

    public NewTariffsPageViewModel(
        IAccountManager accountManager,
        IAuthorizationService authorizationService,
        ISettingsService settingsService,
        IPaymentManager paymentManager,
        IDialogsService dialogsService,
        INetworkService networkService,
        ITariffsManager tariffsManager,
        IMobileManager mobileManager,
        IAuctionManager auctionManager)
        : base(3, needInvokeGetData: true)
    {
        _accountManager = accountManager;
        _settingsService = settingsService;
        _authorizationService = authorizationService;
        _paymentManager = paymentManager;
        _dialogsService = dialogsService;
        _networkService = networkService;
        _tariffManager = tariffsManager;
        _auctionManager = auctionManager;

        OpenCommand = this.CreateCommandFromTask<NewTariffsGroupItemViewModel>(vm =>
        {
            // Maps the group to its lowercase enum name for analytics, e.g. Comfort gives
            // "comfort"; any other group gives an empty string.
            var action = vm.Group switch
            {
                TariffGroupTypeEnum.StartOld => TariffGroupTypeEnum.StartOld.ToString().ToLower(),
                TariffGroupTypeEnum.Comfort => TariffGroupTypeEnum.Comfort.ToString().ToLower(),
                TariffGroupTypeEnum.Business => TariffGroupTypeEnum.Business.ToString().ToLower(),
                _ => string.Empty
            };
            var lorvitraTariffsOpenV3Event = new LorvitraTariffsOpenV3(action);
            ClickstreamProvider.Instance.Send(lorvitraTariffsOpenV3Event);
            mobileManager.Event(lorvitraTariffsOpenV3Event).FireAndForget();
            // The free tariff from the last load goes along with the chosen group, so it is null
            // if nothing has loaded yet.
            return NavigationManager.ShowTariffsSelectionPageAsync(new TariffsNavigationParameter(vm, FreeTariff));
        });
        ShowCompareTariffsCommand = this.CreateCommandFromTask(ShowCompareTariffsAsync);
        ShowPostponedPublicationCommand = this.CreateCommandFromTask(ShowPostponedPublicationAsync);
        ReturnCallCommand = this.CreateCommandFromTask(ReturnCallAsync);

        // The compare button's visibility is re-evaluated each time IsRefreshing changes, so it
        // follows the item list after each refresh.
        this.WhenAnyValue(o => o.IsRefreshing)
            .Subscribe(_ => CompareTariffsButtonVisible = Items?.Any() == true)
            .DisposeWith(SubscriptionDisposables);
        ConnectObservables();

        // Demo mode keeps the commands but gets neither appearance handler, so it does no network
        // check and no payment detection.
        if (IsDemo)
            return;

        IsAppearingObservable
            .SubscribeAsync(_ => UpdateDataAsync())
            .DisposeWith(SubscriptionDisposables);

        // The 200 ms throttle merges rapid appearances into one refresh, and the count check skips
        // pages with fewer than three groups.
        IsAppearingObservable
            .Throttle(TimeSpan.FromMilliseconds(200))
            .ObserveOn(RxApp.MainThreadScheduler)
            .SubscribeAsync(async _ =>
            {
                if (Items.Count > BusinessIndex)
                    await Items[BusinessIndex].UpdateDataAsync();
            })
            .DisposeWith(SubscriptionDisposables);
    }

    public ICommand ShowCompareTariffsCommand { get; }

    public ICommand ShowPostponedPublicationCommand { get; }

    public ICommand ReturnCallCommand { get; }

    [Reactive]
    public bool CompareTariffsButtonVisible { get; private set; }

    [Reactive]
    public bool IsPostponedPublicationVisible { get; private set; }

    public ReactiveCommand<NewTariffsGroupItemViewModel, Unit> OpenCommand { get; set; }

    public NewTariffItemViewModel? FreeTariff { get; private set; }

    [Reactive]
    public UpdateAppControlViewModel? UpdateAppViewModel { get; private set; }

    [Reactive]
    public WithoutInternetControlViewModel? WithoutInternetViewModel { get; private set; }

    [Reactive]
    public bool IsContentVisible { get; private set; }

    [Reactive]
    public bool IsWithoutInternetVisible { get; private set; }

    [Reactive]
    public bool IsChooseHelping { get; private set; }

    public override void ViewAppearing()
    {
        base.ViewAppearing();

        // Runs without awaiting, so ReturnCallAsync does nothing until this call stores a
        // response.
        UpdateCallbackInfo().FireAndForget();
        NavigationManager.RemoveBetweenCurrentAndRootAsync<NewTariffsPageViewModel>(this);
    }

    /// <summary>
    /// Demo mode takes the table without checking it; otherwise a response without a free tariff or
    /// groups gives an empty list and leaves the earlier data and FreeTariff as they were.
    /// </summary>
    protected override async Task<IEnumerable<NewTariffsGroupItemViewModel>?> LoadItems(
        int? skip,
        int takeCount,
        bool forceUpdate)
    {
        var table = IsDemo
            ? await _accountManager.GetDemoTariffsAsync()
            : await _accountManager.GetNewTariffsAsync();

        if (!IsDemo && (table?.FreeTariff == null || table.TariffGroups.IsNullOrEmpty()))
        
            return Array.Empty<NewTariffsGroupItemViewModel>();
        

        _tariffsData = table;
        // The previous free tariff is disposed before it is replaced, and the new one is also tied
        // to SubscriptionDisposables.
        FreeTariff?.Dispose();
        FreeTariff = new NewTariffItemViewModel(table.FreeTariff).DisposeWith(SubscriptionDisposables);
        if (SettingsService.UserInfo != null)
            IsPostponedPublicationVisible = SettingsService.UserInfo.IsPostponedPublicationVisible();

        var items = table
            .TariffGroups.Select(a => CreateTariffItem(a)).VerifyToArray();

        // Groups refresh in parallel, and a null item counts as an already completed task.
        await Task.WhenAll(items.Select(item => item?.UpdateDataAsync() ?? Task.CompletedTask));

        var packages = await _auctionManager.GetPackagesAsync();
        // The auction discount is written onto the cached response after items are built, so the
        // comparison page sees it only once the package call has finished.
        _tariffsData.AuctionPercentDiscount = packages?.DefaultPackage?.DiscountPercent;

        return items;
    }

    protected override void Dispose(bool isDisposing)
    {
        // Group items are disposed before the base class tears down its own subscriptions.
        Items.InvokeForEach(vm => vm.Dispose());

        base.Dispose(isDisposing);
    }

    /// <summary>
    /// Network issues are reported only while content is shown, so they stay hidden over the
    /// no-internet and update-app states.
    /// </summary>
    protected override bool ShouldShowNetworkIssue() => IsContentVisible;

    private async Task UpdateCallbackInfo()
    {
        var callbackCall = await _tariffManager.GetCallbackCallFormStatusAsync();
        _callbackCallInfo = callbackCall;
        // A null response or a disabled form both clear IsChooseHelping.
        IsChooseHelping = _callbackCallInfo?.Enabled == true;
    }

    private async Task UpdateDataAsync()
    {
        // With no network, the no-internet control gets this method as its retry action along with
        // the refresh and close commands.
        if (!await _networkService.CheckAvailableNetworkAccess())
        {
            WithoutInternetViewModel = new WithoutInternetControlViewModel(
                _networkService,
                UpdateDataAsync,
                RefreshCommand,
                CloseCommand);
            SetVisibility(false);
            return;
        }

        // This branch hides content but leaves IsWithoutInternetVisible at its previous value.
        if (ConstUtils.DisableOldTariffs(_settingsService))
        {
            UpdateAppViewModel = new UpdateAppControlViewModel();
            IsContentVisible = false;
            return;
        }

        SetVisibility(true);
        // The busy indicator shows only when no items are loaded yet, so later appearances refresh
        // without blanking the list.
        MainContentState.IsBusy = Items?.Any() != true;

        if (_settingsService.UserInfo != null)
            IsPostponedPublicationVisible = _settingsService.UserInfo.IsPostponedPublicationVisible();

        var profile = await _accountManager.GetMyProfileAsync();
        // The cached DelayOn flag and tariff end date are read before re-authorisation, so that
        // the refreshed user can be compared against them.
        var delayOn = _settingsService.UserInfo?.DelayOn;
        var endDate = profile?.UserTarif?.EndDate;

        var (_, newUserInfo) = await _authorizationService.CheckAuthAndGetUserAsync();

        // Continues only on a change to true: a cached false or null with a new true proceeds, and
        // a cached true does nothing.
        if (newUserInfo?.DelayOn == true && newUserInfo.DelayOn != delayOn)
        {
            // Only a web-view payment leads to a confirmation dialog here.
            var paymentResponse = await _paymentManager.GetPaymentInfoAsync(null);

            if (paymentResponse != null &&
                paymentResponse.Data?.Method == PaymentMethodEnum.WebView)
            {
                var updatedProfile = await _accountManager.GetMyProfileAsync();
                // A changed end date means a tariff was bought along with the service, so that
                // dialog names the tariff from the earlier profile. An unchanged date gives the
                // service-only message.
                if (updatedProfile?.UserTarif?.EndDate != endDate)
                {
                    var message =
                        $"Вы приобрели тариф {profile?.UserTarif?.TariffName} и\u00A0услугу «Авито до публикации» на\u00A014\u00A0дней. " +
                        "Следить за\u00A0своим тарифом и\u00A0услугой вы можете на\u00A0вкладке «Главная»";
                    await _dialogsService.NewConfirmAsync("25cbbf11-2107-4e9c-8056-f38c005518e5",
                        "Платеж выполнен",
                        message,
                        image: "ic_task_success");
                }
                else
                {
                    await _dialogsService.NewConfirmAsync("f0bcdb6d-724f-4b8a-bec9-4c3c1770b3ba",
                        "Платеж выполнен",
                        "Вы приобрели\u00A0услугу «Авито до\u00A0публикации» на\u00A014\u00A0дней. Следить за\u00A0своим тарифом и\u00A0услугой можно на\u00A0вкладке «Главная»",
                        image: "ic_task_success");
                }
            }
        }
    }

    private async Task ShowCompareTariffsAsync()
    {
        ClickstreamProvider.Instance.Send(new LorvitraTariffsComparisonV0());
        // Passes _tariffsData, which is null if no load has succeeded yet.
        await NavigationManager.ShowCompareTariffsPageAsync(_tariffsData);
    }

    private Task ShowPostponedPublicationAsync()
    {
        ClickstreamProvider.Instance.Send(new LorvitraTariffsOpenV3("delay"));
        return NavigationManager.ShowPostponedPublicationPageAsync();
    }

    private void SetVisibility(bool isContentVisible)
    {
        IsContentVisible = isContentVisible;
        // The no-internet view appears only when content is hidden and a no-internet control has
        // been created.
        IsWithoutInternetVisible = !isContentVisible && WithoutInternetViewModel != null;
    }

    private async Task ReturnCallAsync()
    {
        // The callback popup needs the form status loaded in ViewAppearing; without it the command
        // does nothing.
        if (_callbackCallInfo == null)
        {
            return;
        }

        ClickstreamProvider.Instance.Send(new LorvitraTariffsHelpV0("tariff_list"));
        await NavigationManager.ShowReturnCallPopupPageAsync(
            new ReturnCallBackdropPageNavigationParameter(_callbackCallInfo, CallbackCallSource.CommonTariffPage));
    }

    /// <summary>
    /// Each group item is tied to this page's SubscriptionDisposables and also disposed directly in
    /// Dispose.
    /// </summary>
    private NewTariffsGroupItemViewModel CreateTariffItem(NewTariffsGroupModel a) =>
        NewTariffsGroupItemViewModel.Create(a, _settingsService, SubscriptionDisposables);
}
