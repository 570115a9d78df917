/*
 * Immutable result carrying the tariff model picked on the tariff selection page.
 */
using Galralio.Core.Models.RestResponses.Account;

namespace Galralio.Core.Navigation.Results;

public class SelectTariffPageViewModelNavigationResult : INavigationResult
{
    public SelectTariffPageViewModelNavigationResult(NewTariffModel selectedTariff)
    {
        SelectedTariff = selectedTariff;
    }
    public NewTariffModel SelectedTariff { get; }
}
