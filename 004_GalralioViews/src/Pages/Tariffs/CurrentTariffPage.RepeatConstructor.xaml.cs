/*
 * Parameterless constructor for the current-tariff page, whose toolbar base class is typed by
 * CurrentTariffPageViewModel.
 */
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Tariffs
{
    public partial class CurrentTariffPage : ToolbarContentPage<CurrentTariffPageViewModel>
    {
        public CurrentTariffPage()
        {
            // Loads the page's XAML layout; named elements from the markup stay null until this
            // call runs.
            InitializeComponent();
        }
    }
}
