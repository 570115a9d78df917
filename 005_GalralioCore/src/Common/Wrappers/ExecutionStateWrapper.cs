/*
 * A count of running operations, guarded by _locker, is raised by Enter and lowered by Exit. Exit
 * runs in a finally block, so an operation that throws still ends its count. Only the change from
 * 0 to 1 and back to 0 raises events, and they are raised outside the lock. _idle is a task source
 * that stays completed while nothing runs and is replaced by a pending one when work starts. This
 * lets WrapAsync with awaitWhenBusy wait for an idle moment.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Galralio.Core.Extensions;

namespace Galralio.Core.Common.Wrappers
{
    /// <summary>
    /// Tells whether any wrapped operation is running (IsBusy). Operations may overlap; one run
    /// with awaitWhenBusy first waits until no other operation is running. With
    /// notifyIsBusyChanged off the operation is counted but IsBusyChanged is not raised for it, so
    /// no busy view shows.
    /// </summary>
    public class ExecutionStateWrapper : INotifyPropertyChanged
    {
        private readonly object _locker = new();
        /// <summary>
        /// This counts the operations between Enter and Exit; it stays at zero or above as long as
        /// every Enter has a matching Exit.
        /// </summary>
        private int _running;
        /// <summary>
        /// The source starts completed because nothing runs at construction.
        /// </summary>
        private TaskCompletionSource<bool> _idle = CreateIdle(true);

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<bool> IsBusyChanged;

        public bool IsBusy
        {
            get
            {
                lock (_locker)
                    return _running > 0;
            }
        }

        public void Wrap(Action executionAction, bool notifyIsBusyChanged = true)
        {
            executionAction.ThrowIfNull();
            Enter(notifyIsBusyChanged);
            try
            {
                executionAction();
            }
            finally
            {
                Exit(notifyIsBusyChanged);
            }
        }

        public T Wrap<T>(Func<T> executionAction, bool notifyIsBusyChanged = true)
        {
            executionAction.ThrowIfNull();
            Enter(notifyIsBusyChanged);
            try
            {
                return executionAction();
            }
            finally
            {
                Exit(notifyIsBusyChanged);
            }
        }

        public Task WrapAsync(Func<Task> executionAction, bool notifyIsBusyChanged = true, bool awaitWhenBusy = false) =>
            WrapAsync(async () =>
            {
                await executionAction();
                return true;
            }, notifyIsBusyChanged, awaitWhenBusy);

        public async Task<T> WrapAsync<T>(Func<Task<T>> executionAction, bool notifyIsBusyChanged = true, bool awaitWhenBusy = false)
        {
            executionAction.ThrowIfNull();
            // The wait ends when the count last reached zero. Another operation may enter before
            // this one does, so runs can still overlap.
            if (awaitWhenBusy)
            {
                Task idle;
                lock (_locker)
                    idle = _idle.Task;
                await idle;
            }

            Enter(notifyIsBusyChanged);
            try
            {
                return await executionAction();
            }
            finally
            {
                Exit(notifyIsBusyChanged);
            }
        }

        private void Enter(bool notify)
        {
            bool changed;
            lock (_locker)
            {
                // Only the first of several overlapping operations creates a new pending idle
                // source; the later ones share it.
                changed = _running++ == 0;
                if (changed)
                    _idle = CreateIdle(false);
            }

            // The event is raised outside the lock, so handlers do not run while the lock is held.
            if (changed)
                OnBusyChanged(true, notify);
        }

        private void Exit(bool notify)
        {
            bool changed;
            TaskCompletionSource<bool> idle = null;
            lock (_locker)
            {
                changed = --_running == 0;
                if (changed)
                    idle = _idle;
            }

            if (!changed)
                return;

            // The source was created with RunContinuationsAsynchronously, so waiting WrapAsync
            // calls resume elsewhere rather than inline inside Exit.
            idle.TrySetResult(true);
            // The flag used here belongs to the operation that ends the busy period. If A starts
            // with notify on and B starts with it off, and A ends first, IsBusyChanged reports
            // true but never false.
            OnBusyChanged(false, notify);
        }

        private void OnBusyChanged(bool isBusy, bool notify)
        {
            // PropertyChanged for IsBusy is always raised, whatever the flag, so bindings stay in
            // step.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsBusy)));
            if (notify)
                IsBusyChanged?.Invoke(this, isBusy);
        }

        private static TaskCompletionSource<bool> CreateIdle(bool completed)
        {
            var source = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            if (completed)
                source.SetResult(true);
            return source;
        }
    }
}
