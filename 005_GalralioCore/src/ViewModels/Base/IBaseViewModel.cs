using System.Reactive.Disposables;

namespace Galralio.Core.ViewModels.Base
{
    /// <summary>
    /// Adds a disposable set for commands next to the subscription set.
    /// </summary>
    public interface IBaseViewModel: IBaseViewModelDisposable
    {
		/// <summary>
        /// Объект для хранения команд для последующего dispose после закрытия
        /// </summary>
        CompositeDisposable CommandDisposables { get; }
    }
}
