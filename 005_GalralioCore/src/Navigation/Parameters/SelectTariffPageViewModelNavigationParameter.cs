/*
 * Immutable navigation argument wrapping one tariff model, fixed at construction. A null tariff is
 * stored as is.
 */
using Galralio.Core.Models.RestResponses.Account;

namespace Galralio.Core.Navigation.Parameters
{
    public class SelectTariffPageViewModelNavigationParameter : INavigationParameter
    {
        public SelectTariffPageViewModelNavigationParameter(NewTariffModel selectedTariff)
        {
            SelectedTariff = selectedTariff;
        }

        public NewTariffModel SelectedTariff { get; }
    }
}
