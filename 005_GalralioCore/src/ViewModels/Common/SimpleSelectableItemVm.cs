/*
 * Implements a selectable item on a bindable base. SelectCommand flips IsSelected, and each change
 * passes through SetProperty into SelectionChanged, which fires all callbacks added so far.
 */
using System.Windows.Input;
using Galralio.Core.Common.Mvvm;
using Galralio.Core.Extensions;

namespace Galralio.Core.ViewModels.Common
{
    public abstract class SimpleSelectableItemVm : BindableBase, ISimpleSelectableItemVm
    {
        private System.Action<ISimpleSelectableItemVm> _selectionChangedCallback;
        private bool _isSelected;

        public bool IsSelected
        {
            get => _isSelected;
            // SelectionChanged is passed to SetProperty as the callback, carrying the new value.
            set => SetProperty(ref _isSelected, value,
                () => SelectionChanged(value));
        }

        public ICommand SelectCommand { get; protected set; }

        public System.Action<ISimpleSelectableItemVm> SelectionChangedCallback
        {
            get => _selectionChangedCallback;
            // Assignments do not replace earlier callbacks. Each one wraps the previous delegate,
            // so assigning A and then B runs A and then B. Assigning null keeps the earlier
            // callbacks.
            set
            {
                var existingAction = _selectionChangedCallback;

                _selectionChangedCallback = item =>
                                            {
                                                existingAction?.Invoke(item);
                                                value?.Invoke(item);
                                            };
            }
        }

        public SimpleSelectableItemVm()
            => SelectCommand = new CommunityToolkit.Mvvm.Input.RelayCommand(() => IsSelected = !IsSelected);

        /// <summary>
        /// Callbacks receive the item itself and read IsSelected from it.
        /// </summary>
        protected virtual void SelectionChanged(bool isSelected)
            => SelectionChangedCallback?.Invoke(this);
    }
}
