/*
 * Drives one add-on option row on the tariff screen, where the switch is the main input. Turning
 * IsToggled on takes one of three paths: it reads the chosen package's price locally, starts a
 * purchase through the supplied buy actions, or opens the pre-publication setup page and copies
 * its result into the row. Info taps open a page chosen by the option type, and ChangeData
 * refreshes prices from the package picked in Reports.
 */
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Models.Dto.PostponedPublication;
using Galralio.Core.Models.Dto.Subscription;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Models.RestResponses.Services;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.ViewModels.Base.Items;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Controls;
using Galralio.Core.ViewModels.Tariffs;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.Reactive.Disposables;

namespace Galralio.Core.ViewModels.Subscriptions.Items;

public class SubscriptionOptionItemViewModel : BaseItemViewModel<SubscriptionOptionDto>
{
    /// <summary>
    /// When set, and no selection is needed, toggling on starts a purchase instead of opening the
    /// setup page.
    /// </summary>
    private readonly BuyTariffsActions _buyTariffsActions;
    
    /// <summary>
    /// OpenPostponed fills in this navigation parameter before it shows the setup page.
    /// </summary>
    private PostponedPublicationNewPageNavigationParameter _tariffsParameter;
    
    /// <summary>
    /// When true, toggling on only reads the selected package's price; no purchase starts and no
    /// setup page opens.
    /// </summary>
    private bool _isNeedSelect;
    
    private bool _isPopupBuyVisible;

    private bool _isDemo;

    /// <summary>
    /// A value of 1 blocks the pre-publication setup and shows a popup asking to prolong the
    /// tariff.
    /// </summary>
    private int? _tariffDays;

    public SubscriptionOptionItemViewModel(SubscriptionOptionDto model, BuyTariffsActions buyTariffsActions = null,
        PostponedPublicationNewPageNavigationParameter tariffsParameter = null, bool isNeedSelect = false,
        bool isPopupBuyVisible = false, bool isDemo = false, int? tariffDays = null)
        : base(model)
    {
        _buyTariffsActions = buyTariffsActions;
        _tariffsParameter = tariffsParameter;
        _isNeedSelect = isNeedSelect;
        _isPopupBuyVisible = isPopupBuyVisible;
        _isDemo = isDemo;
        _tariffDays = tariffDays;
        InfoCommand = this.CreateCommandFromTask(InfoAsync);
        // WhenAnyValue emits the current value at once as well; the handler ignores that initial
        // null because only true acts. The subscription ends with SubscriptionDisposables.
        this.WhenAnyValue(vm => vm.IsToggled)
            .Subscribe(OnIsToggledChanged)
            .DisposeWith(SubscriptionDisposables);
    }

    [Reactive]
    public bool? IsToggled { get; set; }

    [Reactive]
    public bool? IsToggleVisible { get; set; }

    public bool? IsPricePerItemVisible { get; set; }

    public bool? IsBottomLabelsVisible { get; set; }

    public int? PricePerItemRowHeight { get; set; }

    public async Task OpenPostponed()
    {
        // The parameter is switched to tariff configuration before any check, so it stays changed
        // even when a popup ends the call.
        ClickstreamProvider.Instance.Send(new LorvitraTariffsSwitchPremoderationAccessV1("tariff", true));
        _tariffsParameter.IsConfigureTariffVisible = true;
        _tariffsParameter.IsChooseTariff = false;
        _tariffsParameter.IsPopupBuyVisible = _isPopupBuyVisible;
        IDialogsService dialogsService = BaseCompositionRoot.Container.Resolve<IDialogsService>();
        // One-day tariff types are rejected first, then a tariff days value of 1. Each case turns
        // the switch back off, which the toggle handler ignores, and shows an explanatory popup.
        if (TariffType is TariffTypeEnum.StartNewDay or TariffTypeEnum.OneDay)
        {
            IsToggled = false;
            await dialogsService.OpenDarkPopup("Услуга не\u00A0работает на\u00A0однодневном тарифе",
                "Чтобы подключить «Авито до\u00A0публикации», выберите тариф на\u00A030\u00A0или\u00A090\u00A0дней. ",
                "Назад",
                analyticKey: "tariffs_1_day_premod_pop_up",
                layer: OverlayLayer.Global);
            return;
        }

        if (_tariffDays == 1)
        {
            IsToggled = false;
            await dialogsService.OpenDarkPopup("Сначала продлите тариф",
                "Без этого не\u00A0получится подключить «Авито до\u00A0публикации». Услуга работает в\u00A0любых платных тарифах на\u00A030\u00A0или 90\u00A0дней.",
                "Назад",
                analyticKey: "tariffs_prolong_premod_pop_up",
                layer: OverlayLayer.Global);
            return;
        }

        // The outer await opens the page, and the inner one waits for the value it returns when it
        // closes.
        PostponedModel result = await (await NavigationManager.ShowPostponedPublicationBackdropPageAsync(_tariffsParameter)).GetResult();
        if (result != null)
        {
            PostponedModel = result;
            Price = result.Price;
            PriceString = result.Price.ToPrice();
            Description = result.Description;
            RegionName = result.RegionName;
            IsRegionVisible = result.RegionName != null;
            IsNeedChangeRegion = result.IsNeedChangeRegion;
            // The discounted price and the discount are set to the full price, so the configured
            // option shows no discount.
            DiscountPrice = PriceString;
            Discount = Price;
        }
        else
        {
            // No result turns the switch back off, so the row does not stay on without a
            // configuration.
            IsToggled = false;
        }
    }

    public ToggleControlViewModel Reports { get; set; }

    public bool IsOldPriceVisible { get; set; }

    public bool IsPercentVisible { get; set; }

    public bool IsChipsVisible { get; set; }

    [Reactive]
    public int? Price { get; set; }

    [Reactive]
    public int? Discount { get; set; }

    [Reactive]
    public string PriceString { get; set; }

    [Reactive]
    public string Description { get; set; }

    [Reactive]
    public bool IsNeedChangeRegion { get; set; }

    [Reactive]
    public string DiscountPrice { get; set; }
    
    [Reactive]
    public string DiscountPercent { get; set; }

    [Reactive]
    public Color? BackgroundColor { get; set; }

    [Reactive]
    public Color? BackgroundButtonColor { get; set; }

    [Reactive]
    public string OnePrice { get; set; }

    [Reactive]
    public bool IsRegionVisible { get; set; }

    [Reactive]
    public string RegionName { get; set; }

    public int? ItemId { get; set; }

    public int? ItemCount { get; set; }

    public TariffTypeEnum? TariffType { get; set; }

    public bool? IsAppStoreChecking { get; private set; }

    private PackageModel[] Items { get; set; }

    private PackageModel CurrentItem { get; set; }
    
    public PostponedModel PostponedModel { get; set; }

    public ICommand InfoCommand { get; }

    public ICommand PurchaseCommand { get; }

    private Task InfoAsync()
    {
        // Only the two option types checked here have an info page; any other type completes at
        // once.
        if (Model?.TariffOptionType == TariffOptionTypeEnum.DorviraPrePublish)
        {
            ClickstreamProvider.Instance.Send(new LorvitraTariffsAdditionalInfoV1("tariff_page", "delay_onboarding"));
            // Going on to the pre-publication settings from this info page turns the option on,
            // which runs the toggle handling again.
            return NavigationManager.ShowAboutPrePublishPageAsync(
                tariffId: Model.Id,
                openPrePublish: () => { IsToggled = true; });
        }

        if (Model?.TariffOptionType == TariffOptionTypeEnum.AutotekaPackages)
        {
            ClickstreamProvider.Instance.Send(new LorvitraTariffsAdditionalInfoV1("tariff_page", "checks_onboarding"));
            return NavigationManager.ShowAboutAutotekaPageAsync(true);
        }

        return Task.CompletedTask;
    }

    private void ChangeData()
    {
        // Without a Reports selector there is no selected index to read, so the prices stay as
        // they are.
        if (Reports is null)
        {
            return;
        }

        Price = Items?[Reports.SelectedIndex].Price;
        ItemId = Items?[Reports.SelectedIndex].Id;
        ItemCount = Items?[Reports.SelectedIndex].Count;
        PriceString = Price.ToPrice();
        Discount = Items?[Reports.SelectedIndex].DiscountPrice;
        DiscountPrice = Discount.ToPrice();
        // Falls back to the full price when no discount text was produced or the old price is
        // hidden. Example: a price of 1000 and a discount of 800 with the old price hidden show
        // 1000 for both.
        if (string.IsNullOrEmpty(DiscountPrice) || !IsOldPriceVisible)
        {
            Discount = Price;
            DiscountPrice = PriceString;
        }

        DiscountPercent = Items?[Reports.SelectedIndex].DiscountPercent.ToPercent();
        OnePrice = $"{Items?[Reports.SelectedIndex].OnePrice.ToPrice()} за один";
    }

    private void OnIsToggledChanged(bool? isToggled)
    {
        // False and null are ignored, so code that turns the switch off re-enters here without
        // effect.
        if (isToggled != true)
        {
            return;
        }

        if (_isNeedSelect)
        {
            if (Items != null && Reports != null)
            {
                // The price comes from the selected package when both packages and selector exist;
                // otherwise it comes from whatever CurrentItem already held.
                CurrentItem = Items[Reports.SelectedIndex];
            }

            Price = CurrentItem?.Price;
            // The model's own price text wins over the formatted package price, and the discount
            // values are filled only while they are still null.
            PriceString = Model.PriceString ?? Price.ToPrice();
            DiscountPrice ??= PriceString;
            Discount ??= Price;
            return;
        }

        if (_buyTariffsActions != null)
        {
            // The count stays 0 without a selector; otherwise it is the selected package's count,
            // or null when Items is null.
            int? count = 0;
            if (Reports != null)
            {
                count = Items?[Reports.SelectedIndex].Count;
            }

            ClickstreamProvider.Instance.Send(new LorvitraTariffsSwitchChecksV2("tariff", true, count));
            // Here _isNeedSelect is false, so the switch goes back off before the purchase starts;
            // the purchase task is not awaited.
            IsToggled = _isNeedSelect;
            _buyTariffsActions?.BuyAsync(new PurchaseTariffNavigationParameter(0,
                null,
                null,
                null,
                null,
                null,
                null,
                ItemId,
                "Покупка",
                _isDemo,
                false,
                false,
                null,
                false));
            return;
        }

        // Not awaited, so the handler returns while the setup page runs; OpenPostponed itself
        // turns the switch off on refusal or an empty result.
        OpenPostponed().FireAndForget();
    }

    /// <summary>
    /// Any package pick recomputes the prices; the picked item itself is not read.
    /// </summary>
    private void OnReportSelected(SelectableItemVm item)
    {
        ChangeData();
    }
}
