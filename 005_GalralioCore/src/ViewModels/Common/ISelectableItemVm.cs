/*
 * Selectable item whose command takes Unit and emits an ISelectableItemVm, so subscribers see
 * which item fired.
 */
using ReactiveUI;

namespace Galralio.Core.ViewModels.Common
{
    public interface ISelectableItemVm
    {
        string DisplayName { get; }

        bool IsSelected { get; set; }
        
        ReactiveCommand<System.Reactive.Unit, ISelectableItemVm> SelectCommand { get; }
    }
}
