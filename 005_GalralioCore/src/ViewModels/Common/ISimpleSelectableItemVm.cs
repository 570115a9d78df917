/*
 * Selectable item with a plain ICommand and a settable callback that receives the item whose
 * selection changed.
 */
using System;
using System.Windows.Input;

namespace Galralio.Core.ViewModels.Common
{
    public interface ISimpleSelectableItemVm
    {
        bool IsSelected { get; set; }
        
        ICommand SelectCommand { get; }
        
        Action<ISimpleSelectableItemVm> SelectionChangedCallback { get; set; }
    }
}
