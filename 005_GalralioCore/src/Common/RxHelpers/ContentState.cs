/*
 * Tracks a view's layout state and a busy flag, and exposes each as an observable built with
 * ReactiveUI's WhenAnyValue. The setter methods all write the private State property, whose change
 * notification feeds StateObservable. IsBusy raises its own notification, which feeds
 * IsBusyObservable.
 */
using Galralio.Core.Enums;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Reactive.Linq;

namespace Galralio.Core.Common.RxHelpers {
    public class ContentState : ReactiveObject {
        private readonly Func<bool> _canIsBusyAction;

        private bool _isBusy;

        public ContentState(
            LayoutState defaultState = LayoutState.None,
            Func<bool> canIsBusyAction = null)
        {
            _canIsBusyAction = canIsBusyAction;
            State = defaultState;
            // WhenAnyValue emits the current value on subscription, so subscribers first receive
            // defaultState and then each later change.
            StateObservable = this
                .WhenAnyValue(x => x.State)
                .AsObservable();
            IsBusyObservable = this
                .WhenAnyValue(x => x.IsBusy)
                .AsObservable();
        }
        
        /// <summary>
        /// Returns an Observable to track the current <see cref="LayoutState"/>.
        /// </summary>
        public IObservable<LayoutState> StateObservable { get; }

        /// <summary>
        /// Returns an Observable to track <see cref="IsBusy"/>.
        /// </summary>
        public IObservable<bool> IsBusyObservable { get; }

        [Reactive] 
        private LayoutState State { get; set; }

        public bool IsBusy {
            get => _isBusy;
            set {
                // A true value is kept only if no predicate was given or the predicate returns
                // true; false always passes through, so with a predicate returning false,
                // assigning true stores false.
                var resultantValue = value && (_canIsBusyAction is not { } || _canIsBusyAction());
                // Returning on equal values keeps IsBusyObservable from emitting duplicates.
                if (_isBusy == resultantValue)
                    return;
                _isBusy = resultantValue;
                this.RaisePropertyChanged();
            }
        }

        [Reactive]
        public bool IsLoaded { get; private set; }

        [Reactive]
        public bool IsError { get; private set; }

        [Reactive]
        public bool IsDefault { get; private set; }

        public void SetState(LayoutState value) => State = value;

        /// <summary>
        /// true maps to Success and false to Error, whereas SetLoadedOrDefault below maps false to
        /// None.
        /// </summary>
        public void SetLoadedOrError(bool isLoaded) => State = isLoaded ? LayoutState.Success : LayoutState.Error;

        public void SetLoadedOrDefault(bool isLoaded) => State = isLoaded ? LayoutState.Success : LayoutState.None;

        public void SetBusy() => State = LayoutState.Loading;
    }
}
