/*
 * Exposes the PropertyChanged and IsBusyChanged events of one ExecutionStateWrapper as observables
 * that push each event's argument and drop the sender.
 */
using System;
using Galralio.Core.Extensions;
using System.ComponentModel;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Runtime.CompilerServices;

namespace Galralio.Core.Common.Wrappers
{
    /// <summary>
    /// События обертки состояния выполняемых операций
    /// для наблюдения за выполнением
    /// </summary>
    internal class RxExecutionStateWrapperEvents
    {
        private readonly ExecutionStateWrapper _data;

        public RxExecutionStateWrapperEvents(ExecutionStateWrapper data)
        {
            _data = data;
        }

        /// <summary>
        /// Each read builds a new cold observable. A handler is attached only on Subscribe, one per
        /// subscriber, and detached when that subscription is disposed. Until then, the wrapper
        /// keeps the handler and its observer referenced.
        /// </summary>
        public IObservable<PropertyChangedEventArgs> PropertyChanged 
        {
            get
            {
                return Observable.Create<PropertyChangedEventArgs>(
                    obs =>
                    {
                        PropertyChangedEventHandler handler = (sender, e) => obs.OnNext(e);
                        _data.PropertyChanged += handler;
                        return System.Reactive.Disposables.Disposable.Create(() => { _data.PropertyChanged -= handler; });
                    });
            }
        }

        /// <summary>
        /// Follows the same pattern as PropertyChanged, pushing the bool carried by each
        /// IsBusyChanged event.
        /// </summary>
        public IObservable<bool> IsBusyChanged 
        {
            get
            {
                return Observable.Create<bool>(
                    obs =>
                    {
                        EventHandler<bool> handler = (sender, e) => obs.OnNext(e);
                        _data.IsBusyChanged += handler;
                        return System.Reactive.Disposables.Disposable.Create(() => { _data.IsBusyChanged -= handler; });
                    });
            }
        }
    }
}
