using System.Collections.ObjectModel;
using Galralio.Core.ViewModels.Tariffs.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Tariffs
{
    /// <summary>
    /// The tariff groups a landing page offers and the one chosen among them; the page picks the
    /// group itself when only one is offered.
    /// </summary>
    public class TariffContainerVm : ReactiveObject
    {
        public TariffContainerVm(ObservableCollection<NewTariffsGroupItemViewModel> newTariffsGroupItemVMs)
        {
            NewTariffsGroupItemVMs = newTariffsGroupItemVMs;
        }

        public ObservableCollection<NewTariffsGroupItemViewModel> NewTariffsGroupItemVMs { get; }

        [Reactive]
        public NewTariffsGroupItemViewModel SelectedTariffsGroupItemVM { get; set; }
    }
}
