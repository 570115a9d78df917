using System;
using System.Reactive.Disposables;
using ReactiveUI;

namespace Galralio.Core.ViewModels.Base
{
    /// <summary>
    /// Subscriptions are kept here and disposed with the view-model.
    /// </summary>
    public interface IBaseViewModelDisposable: IReactiveObject, IDisposable
    {
        /// <summary>
        /// Объект для хранения ReactiveUI subscription для последующего dispose после закрытия
        /// </summary>
        CompositeDisposable SubscriptionDisposables { get; }
    }
}
