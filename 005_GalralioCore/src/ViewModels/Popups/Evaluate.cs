/*
 * Represents one numbered choice whose selection is handled by its owner. The select command
 * passes this instance to the callback given at construction. IsSelected is a reactive flag that
 * starts false and can be set from outside.
 */
using Galralio.Core.ViewModels.Base;
using ReactiveUI.Fody.Helpers;
using System;
using System.Windows.Input;
using Galralio.Core.Extensions;

namespace Galralio.Core.ViewModels.Popups
{
    public class Evaluate : BaseViewModel
    {
        private readonly Action<Evaluate> _selectAction;

        public Evaluate(Action<Evaluate> selectAction, int number)
        {
            _selectAction = selectAction;
            Number = number;
            SelectCommand = this.CreateCommandFromAction(OnSelect);
            IsSelected = false;
        }

        [Reactive]
        public bool IsSelected { get; set; }

        public int Number { get; }

        public ICommand SelectCommand { get; }

        private void OnSelect()
        {            
            _selectAction?.Invoke(this);
        }
    }
}
