/*
 * Drives a chips demo page. A period selector and two toggle controls are built in ChangeItem. The
 * constructor calls it once, and every ChangeCommand run calls it again. Each call replaces
 * Periods, SelectedPeriod, Reports and Reports3 with new instances rather than editing the old
 * ones, so bound views get a fresh set with the default selections.
 */
using System.Windows.Input;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Auction;
using Galralio.Core.ViewModels.Auction.Items;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Controls;
using Galralio.Core.ViewModels.Subscriptions.Items;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.UiKit;

public class UiKitChipsViewModel : BasePageViewModel
{
    public UiKitChipsViewModel()
    {
        ChangeCommand = this.CreateCommandFromAction(OnChangeCommandAsync);

        ChangeItem();
    }

    public ICommand ChangeCommand { get; }

    [Reactive] public SubscriptionsSelectorItemViewModel SelectedPeriod { get; private set; }

    [Reactive] public SubscriptionsSelectorItemViewModel[] Periods { get; private set; }

    [Reactive]
    public ToggleControlViewModel Reports { get; set; }
    [Reactive]
    public ToggleControlViewModel Reports3 { get; set; }

    private void OnChangeCommandAsync()
    {
        ChangeItem();
    }

    private void ChangeItem()
    {
        Periods = new SubscriptionsSelectorItemViewModel[]
        {
            new SubscriptionsSelectorItemViewModel("7 дней"),
            new SubscriptionsSelectorItemViewModel("30 дней"),
            new SubscriptionsSelectorItemViewModel("90 дней")
        };

        // Selects the middle option, "30 дней", taken from the array just built so the selection
        // is one of its instances.
        SelectedPeriod = Periods[1];

        var reports = new[] { "10 шт", "30 шт", "50 шт" };
        // The middle value "30 шт" is passed as the toggle's initial selection among the three
        // strings.
        var selectedReport = reports[1];
        Reports = new ToggleControlViewModel<string>("Title", reports, selectedReport);

        // The first chip has only a display name. The second also gets a description, and the
        // interpolated constant gives "выгода до 20%".
        var chips = new ChipsInfoDto[]
        {
            new()
            {
                DisplayName = "7 дней",
            },
            new()
            {
                DisplayName = "90 дней",
                Description = $"выгода до {20}%"
            },
        };
        var chipsItems = new[]
        {
            new AdditionalInfoSelectableItemViewModel(chips[0]),
            new AdditionalInfoSelectableItemViewModel(chips[1]),
        };
        // Index 1 picks the "90 дней" chip as the initial selection of the two.
        var selectedChips = chipsItems[1];
        Reports3 = new ToggleControlViewModel<AdditionalInfoSelectableItemViewModel>("ToggleControl3", chipsItems, selectedChips);
    }
}
