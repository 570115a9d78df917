/*
 * Abstract base for expense popups: a subclass supplies the button command and sets the caption
 * and title, which notify the view when changed.
 */
using System.Windows.Input;
using Galralio.Core.ViewModels.Base;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Garage.Popups
{
    public abstract class BaseExpensePopupViewModel<TParam, TResult>
        : BaseOverlayVm<TParam, TResult>
    {
        public ICommand ButtonCommand { get; protected set; }

        [Reactive] public string ButtonText { get; protected set; }

        [Reactive] public string Title { get; protected set; }
    }
}
