using System.Windows.Input;

namespace Galralio.Core.ViewModels.Tariffs
{
    /// <summary>
    /// What BuyBaseTariffView binds: the offer of the base tariff.
    /// </summary>
    public interface IBuyBaseTariffViewVm
    {
        string BaseTariffTitle { get; }

        string BaseTariffButtonText { get; }

        ICommand BuyBaseTariffCommand { get; }

        ICommand LearnMoreBaseTariffCommand { get; }
    }
}
