/*
 * View model part for the Autoteka filter: a show command, an availability flag, description text,
 * a selected count, an only-with-Autoteka toggle and a change callback.
 */
using System.Windows.Input;

namespace Galralio.Core.ViewModels.Base
{
    public interface IAutotekaFilterDescriptionViewModel
    {
        ICommand ShowAutotekaFilterCommand { get; }
        bool IsAutotekaFilterAvailable { get; set; }
        string AutotekaFiltersDescription { get; set; }
        int SelectedAutotekaFiltersCount { get; set; }
        bool IsOnlyAdsWithAutoteka { get; set; }
        void OnAutotekaFilterChanged();
    }
}
