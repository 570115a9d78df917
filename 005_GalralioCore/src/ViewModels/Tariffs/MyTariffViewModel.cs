/*
 * The page shows the user's current tariff. Every time the page appears, LoadTariffCommand runs.
 * It first reads the deferred-payment flag from the auction packages. Init then reads the cached
 * user info from settings to build the auction validity label, the free-tariff flag and the
 * background color. For a free tariff it also fetches the description and splits its sections into
 * included and excluded ones. Last, it builds the header item from the account header info. The
 * other commands only navigate: to tariff choice, to the tariffs page, to the auction (free tariff
 * only), or to an info backdrop.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Auction;
using Galralio.Core.Managers.MyAccount;
using Galralio.Core.Managers.Tariffs;
using Galralio.Core.Models.Dto.Auction;
using Galralio.Core.Models.RestResponses.Tariffs;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Auction;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Subscriptions.Items;
using Microsoft.Extensions.DependencyInjection;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Tariffs;

public class MyTariffViewModel : BasePageViewModel
{
    private readonly IMyAccountManager _myAccountManager;
    private readonly ISettingsService _settingsService;
    private readonly ITariffsManager _tariffManager;
    private readonly IAuctionManager _auctionManager;

    public MyTariffViewModel(
        IMyAccountManager myAccountManager,
        ISettingsService settingsService,
        ITariffsManager tariffsManager,
        IAuctionManager auctionManager)
    {
        _myAccountManager = myAccountManager;
        _settingsService = settingsService;
        _tariffManager = tariffsManager;
        _auctionManager = auctionManager;
        
        LoadTariffCommand = this.CreateCommandFromTask(LoadDataAsync);
        MoreCarActionsCommand = this.CreateCommandFromTask(MoreCarActionsAsync);
        BuyTariffCommand = this.CreateCommandFromTask(BuyTariffCommandAsync);
        ShowPostponedPublicationCommand = this.CreateCommandFromTask(ShowPostponedPublicationAsync);
        LearnMoreCommand = this.CreateCommandFromTask(LearnMoreAsync);

        // The busy state is set before the first appearance triggers loading.
        MainContentState.IsBusy = true;
        // Only true values pass, so the data reloads on every appearance, not just the first.
        IsAppearingObservable
            .Where(a => a)
            .ToSignal()
            .InvokeCommand(LoadTariffCommand)
            .DisposeWith(SubscriptionDisposables);
    }

    #region Commands

    public ICommand LoadTariffCommand { get; }
    public ICommand MoreCarActionsCommand { get; }

    public ICommand BuyTariffCommand { get; }

    public ICommand ShowPostponedPublicationCommand { get; }

    public ICommand LearnMoreCommand { get; }

    #endregion

    #region Bindable properties
    
    [Reactive]
    public LandingHeaderItemViewModel? Item { get; set; }

    [Reactive]
    public bool IsFreeTariff { get; private set; }

    [Reactive]
    public TariffDescriptionResponse? TariffDescription { get; private set; }

    [Reactive]
    public TariffSectionResponse? TariffIncludes { get; private set; }

    [Reactive]
    public TariffSectionResponse? TariffExcludes { get; private set; }

    /// <summary>
    /// Assigned only in the free-tariff branch of Init; for a paid tariff it keeps its earlier
    /// value.
    /// </summary>
    [Reactive]
    public bool IsFreeAuctionBlockExist { get; set; }
    
    [Reactive]
    public string? AuctionValidTo { get; set; }

    /// <summary>
    /// Отложенная оплата
    /// </summary>
    [Reactive]
    public bool DeferPaymentAvailable { get; set; }

    [Reactive]
    public Color BackgroundColor { get; set; }

    [Reactive]
    public bool IsRestoreMenuVisible { get; private set; }

    #endregion

    private Task BuyTariffCommandAsync()
    {
        return NavigationManager.NavigateAsync<ChooseTariffPageViewModel>(NavigationType.Push);
    }

    private async Task LoadDataAsync()
    {
        // Missing user info gives false here; this reads the base SettingsService, not the
        // injected _settingsService.
        IsRestoreMenuVisible = SettingsService.UserInfo?.UseApplePay ?? false;
            
        var packages = await _auctionManager.GetPackagesAsync();
        // A null packages result leaves DeferPaymentAvailable at its previous value.
        if (packages is not null)
        {
            DeferPaymentAvailable = packages.DeferPaymentAvailable;
        }

        await Init();
    }

    private async Task Init()
    {
        // Missing user info falls back to the None status, and the active-state comparison then
        // yields false.
        var status = _settingsService?.UserInfo?.DorviraAuctionLastBidStatus ?? DorviraAuctionLastBidStatus.None;
        var isAuctionActive = _settingsService?.UserInfo?.DorviraAuctionActiveState == DorviraAuctionActiveState.Paid;

        var culture = CultureInfo.GetCultureInfo("ru-RU");
        var monthGenitiveNames = culture.DateTimeFormat.MonthGenitiveNames;
        // The end date's month (1 to 12) minus one indexes the genitive month names. For example,
        // 5 March gives index 2 and the text "Активен до 5 марта". With no end date, index 0 is
        // used, but the label is empty anyway.
        var genitiveDate =
            monthGenitiveNames[(_settingsService?.UserInfo?.DorviraAuctionEndDate?.Month ?? 1) - 1];
            
        AuctionValidTo = _settingsService?.UserInfo?.DorviraAuctionEndDate == null
            ? string.Empty
            : $"Активен до {_settingsService?.UserInfo?.DorviraAuctionEndDate?.Day} {genitiveDate}";
        // The auction block needs all three conditions: an end date, an approved last bid and a
        // paid active state.
        var isAuction = !string.IsNullOrWhiteSpace(AuctionValidTo)
                        && status == DorviraAuctionLastBidStatus.Approved
                        && isAuctionActive;

        // Missing user info is treated as a free tariff.
        IsFreeTariff = _settingsService?.UserInfo?.IsFreeTariff ?? true;
        
        if (IsFreeTariff)
        {
            BackgroundColor = CoreColors.BgBaseDefault;
            TariffDescription = await _tariffManager.GetFreeTariffDescriptionAsync();

            if (TariffDescription is not null)
            {
                // Included is the first enabled section and excluded is the first disabled one.
                // Null Sections leaves both null, and a null description leaves both at their
                // previous values.
                TariffIncludes = TariffDescription.Sections?.FirstOrDefault(a => a.Enabled);
                TariffExcludes = TariffDescription.Sections?.FirstOrDefault(a => !a.Enabled);
            }

            IsFreeAuctionBlockExist = isAuction;
        }
        else
        {
            BackgroundColor = CoreColors.ConstantBlack;
        }
        
        var result = await _myAccountManager.GetHeaderInfoAsync();
        
        if (result is not null)
        {
            // The header item gets BuyTariffCommandAsync, so its action opens the tariff choice
            // page. A null result keeps the old Item.
            Item = new LandingHeaderItemViewModel(result, BuyTariffCommandAsync);
        }
    }

    private Task ShowPostponedPublicationAsync()
    {
        // For a paid tariff the command completes without navigating.
        return IsFreeTariff
            ? NavigationManager.NavigateAuctionAsync()
            : Task.CompletedTask;
    }

    private Task LearnMoreAsync()
    {
        return NavigationManager.ShowTariffsPageAsync(NavigationType.Push);
    }

    private async Task MoreCarActionsAsync()
    {

        // A fixed info card shown in the restore backdrop page; it takes nothing from the loaded
        // data.
        var headerInfoDto = new ChipsInfoDto
        {
            DisplayName = "Свяжитесь с\u00A0вашим менеджером",
            Description = "Он подскажет,\u00A0как идёт аукцион." +
                          " А ещё пришлёт контакты продавца, если ваша ставка выиграет."
        };

        var infoPageParameter = new InfoPageNavigationParameter(headerInfoDto);

        await NavigationManager.ShowRestoreBackdropPageAsync(infoPageParameter);
    }
}
