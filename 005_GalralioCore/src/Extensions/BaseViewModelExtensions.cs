/*
 * Builds debounced ReactiveCommands for a BaseViewModel from actions, functions and task-returning
 * delegates. Each public overload first passes the caller's delegate through a matching private
 * WrapExecute. When the view model is non-null, WrapExecute nests the delegate as
 * SafeExecutionWrapper(ExecutionStateWrapper(execute)), or as SafeExecutionWrapper(execute) alone
 * when useIsBusyWrapper is false. The wrapped delegate then goes to DebounceReactiveCommand.Create
 * or CreateFromTask, together with the debounce window, the caller's own MethodInfo and the view
 * model's runtime type. Every command is added to viewModel.CommandDisposables, so disposing that
 * container disposes all commands built here for that view model.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Reactive;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;

namespace Galralio.Core.Extensions
{
    /// <summary>
    /// All overloads share the same defaults: busy wrapping on, busy notification on and a 500 ms
    /// debounce. Only the task overloads add awaitWhenBusy, which reaches nothing but
    /// ExecutionStateWrapper.WrapAsync.
    /// </summary>
    public static class BaseViewModelExtensions
    {
        /// <summary>
        /// Like every other overload, this one marshals canExecute to the main thread scheduler
        /// with ObserveOn(RxApp.MainThreadScheduler) first.
        /// </summary>
        public static ReactiveCommand<Unit, Unit> CreateCommandFromAction(
            this BaseViewModel viewModel,
            Action execute,
            IObservable<bool>? canExecute = null,
            bool useIsBusyWrapper = true,
            bool notifyIsBusyChanged = true,
            int debounceMs = 500)
        {
            // WrapExecute runs before Create, so the command only sees the wrapped delegate.
            // execute.Method still reads the caller's delegate, because WrapExecute got its own
            // copy of the reference and this local is never reassigned.
            var command = DebounceReactiveCommand.Create(
                    WrapExecute(execute, viewModel, useIsBusyWrapper, notifyIsBusyChanged),
                    canExecute?.ObserveOn(RxApp.MainThreadScheduler),
                    null,
                    debounceMs,
                    execute.Method,
                    viewModel.GetType())
                .DisposeWith(viewModel.CommandDisposables);

            // The returned instance is already held by CommandDisposables, so its lifetime follows
            // that container.
            return command;
        }

        /// <summary>
        /// Parameterized variant: the command's input value is passed through both wrappers to
        /// execute as its argument.
        /// </summary>
        public static ReactiveCommand<TParam, Unit> CreateCommandFromAction<TParam>(
            this BaseViewModel viewModel,
            Action<TParam> execute,
            IObservable<bool>? canExecute = null,
            bool useIsBusyWrapper = true,
            bool notifyIsBusyChanged = true,
            int debounceMs = 500)
        {
            var command = DebounceReactiveCommand.Create(
                    WrapExecute(execute, viewModel, useIsBusyWrapper, notifyIsBusyChanged),
                    canExecute?.ObserveOn(RxApp.MainThreadScheduler),
                    null,
                    debounceMs,
                    execute.Method,
                    viewModel.GetType())
                .DisposeWith(viewModel.CommandDisposables);

            return command;
        }

        /// <summary>
        /// Synchronous function variant: the command's output is whatever SafeExecutionWrapper.Wrap
        /// returns for the busy-wrapped call.
        /// </summary>
        public static ReactiveCommand<TParam, TResult> CreateCommandFromFunc<TParam, TResult>(
            this BaseViewModel viewModel,
            Func<TParam, TResult> execute,
            IObservable<bool>? canExecute = null,
            bool useIsBusyWrapper = true,
            bool notifyIsBusyChanged = true,
            int debounceMs = 500)
        {
            var command = DebounceReactiveCommand.Create(
                    WrapExecute(execute, viewModel, useIsBusyWrapper, notifyIsBusyChanged),
                    canExecute?.ObserveOn(RxApp.MainThreadScheduler),
                    null,
                    debounceMs,
                    execute.Method,
                    viewModel.GetType())
                .DisposeWith(viewModel.CommandDisposables);

            return command;
        }

        /// <summary>
        /// Parameterless task variant. awaitWhenBusy only has an effect when useIsBusyWrapper is
        /// true, since it is forwarded to the busy layer alone.
        /// </summary>
        public static ReactiveCommand<Unit, Unit> CreateCommandFromTask(
            this BaseViewModel viewModel,
            Func<Task> execute,
            IObservable<bool>? canExecute = null,
            bool useIsBusyWrapper = true,
            bool notifyIsBusyChanged = true,
            bool awaitWhenBusy = false,
            int debounceMs = 500)
        {
            var command = DebounceReactiveCommand.CreateFromTask(
                    WrapExecute(execute, viewModel, useIsBusyWrapper, notifyIsBusyChanged, awaitWhenBusy),
                    canExecute?.ObserveOn(RxApp.MainThreadScheduler),
                    null,
                    debounceMs,
                    execute.Method,
                    viewModel.GetType())
                .DisposeWith(viewModel.CommandDisposables);

            return command;
        }

        /// <summary>
        /// The token is treated as an ordinary parameter: WrapExecute&lt;T&gt; is chosen with T as
        /// CancellationToken. Whatever token CreateFromTask supplies therefore reaches execute
        /// unchanged through both wrappers.
        /// </summary>
        public static ReactiveCommand<Unit, Unit> CreateCommandFromTask(
            this BaseViewModel viewModel,
            Func<CancellationToken, Task> execute,
            IObservable<bool>? canExecute = null,
            bool useIsBusyWrapper = true,
            bool notifyIsBusyChanged = true,
            bool awaitWhenBusy = false,
            int debounceMs = 500)
        {
            var command = DebounceReactiveCommand.CreateFromTask(
                    WrapExecute(execute, viewModel, useIsBusyWrapper, notifyIsBusyChanged, awaitWhenBusy),
                    canExecute?.ObserveOn(RxApp.MainThreadScheduler),
                    null,
                    debounceMs,
                    execute.Method,
                    viewModel.GetType())
                .DisposeWith(viewModel.CommandDisposables);

            return command;
        }

        /// <summary>
        /// Parameterized task variant. It is routed through the same WrapExecute&lt;T&gt; as the
        /// token overload.
        /// </summary>
        public static ReactiveCommand<TParam, Unit> CreateCommandFromTask<TParam>(
            this BaseViewModel viewModel,
            Func<TParam, Task> execute,
            IObservable<bool>? canExecute = null,
            bool useIsBusyWrapper = true,
            bool notifyIsBusyChanged = true,
            bool awaitWhenBusy = false,
            int debounceMs = 500)
        {
            var command = DebounceReactiveCommand.CreateFromTask(
                    WrapExecute(execute, viewModel, useIsBusyWrapper, notifyIsBusyChanged, awaitWhenBusy),
                    canExecute?.ObserveOn(RxApp.MainThreadScheduler),
                    null,
                    debounceMs,
                    execute.Method,
                    viewModel.GetType())
                .DisposeWith(viewModel.CommandDisposables);

            return command;
        }

        /// <summary>
        /// Both WrapExecute&lt;T&gt; and WrapExecute&lt;TParam, TResult&gt; accept this delegate.
        /// The latter wins overload resolution as the exact match, so TParam is CancellationToken
        /// and the result type is kept for the command.
        /// </summary>
        public static ReactiveCommand<Unit, TResult> CreateCommandFromTask<TResult>(
            this BaseViewModel viewModel,
            Func<CancellationToken, Task<TResult>> execute,
            IObservable<bool>? canExecute = null,
            bool useIsBusyWrapper = true,
            bool notifyIsBusyChanged = true,
            bool awaitWhenBusy = false,
            int debounceMs = 500)
        {
            var command = DebounceReactiveCommand.CreateFromTask(
                    WrapExecute(execute, viewModel, useIsBusyWrapper, notifyIsBusyChanged, awaitWhenBusy),
                    canExecute?.ObserveOn(RxApp.MainThreadScheduler),
                    null,
                    debounceMs,
                    execute.Method,
                    viewModel.GetType())
                .DisposeWith(viewModel.CommandDisposables);

            return command;
        }

        /// <summary>
        /// Parameterless result variant. WrapExecute&lt;TResult&gt; keeps Task&lt;TResult&gt;, so
        /// the command's output type stays TResult.
        /// </summary>
        public static ReactiveCommand<Unit, TResult> CreateCommandFromTask<TResult>(
            this BaseViewModel viewModel,
            Func<Task<TResult>> execute,
            IObservable<bool>? canExecute = null,
            bool useIsBusyWrapper = true,
            bool notifyIsBusyChanged = true,
            bool awaitWhenBusy = false,
            int debounceMs = 500)
        {
            var command = DebounceReactiveCommand.CreateFromTask(
                    WrapExecute(execute, viewModel, useIsBusyWrapper, notifyIsBusyChanged, awaitWhenBusy),
                    canExecute?.ObserveOn(RxApp.MainThreadScheduler),
                    null,
                    debounceMs,
                    execute.Method,
                    viewModel.GetType())
                .DisposeWith(viewModel.CommandDisposables);

            return command;
        }

        /// <summary>
        /// Parameter plus result variant: the argument goes in through both wrappers, and the
        /// result of the outer WrapAsync comes out.
        /// </summary>
        public static ReactiveCommand<TParam, TResult> CreateCommandFromTask<TParam, TResult>(
            this BaseViewModel viewModel,
            Func<TParam, Task<TResult>> execute,
            IObservable<bool>? canExecute = null,
            bool useIsBusyWrapper = true,
            bool notifyIsBusyChanged = true,
            bool awaitWhenBusy = false,
            int debounceMs = 500)
        {
            var command = DebounceReactiveCommand.CreateFromTask(
                    WrapExecute(execute, viewModel, useIsBusyWrapper, notifyIsBusyChanged, awaitWhenBusy),
                    canExecute?.ObserveOn(RxApp.MainThreadScheduler),
                    null,
                    debounceMs,
                    execute.Method,
                    viewModel.GetType())
                .DisposeWith(viewModel.CommandDisposables);

            return command;
        }

        /// <summary>
        /// The busy wrapper is applied first and the safe-execution wrapper last, so
        /// SafeExecutionWrapper.Wrap is the outermost call and also encloses the busy-state
        /// handling. With a null viewModel, the action is returned untouched.
        /// </summary>
        private static Action WrapExecute(
            Action execute,
            BaseViewModel viewModel,
            bool useIsBusyWrapper,
            bool notifyIsBusyChanged)
        {
            if (viewModel != null)
            {
                if (useIsBusyWrapper)
                {
                    // The copy to a new local is required. A lambda captures the variable execute
                    // itself, so referring to it after the reassignment below would make the
                    // delegate call itself endlessly.
                    var isBusyReference = execute;
                    execute = () => viewModel.ExecutionStateWrapper.Wrap(isBusyReference, notifyIsBusyChanged);
                }

                // This snapshots the current execute, busy-wrapped or not, for the same capture
                // reason.
                var safeExecutionReference = execute;
                execute = () => viewModel.SafeExecutionWrapper.Wrap(safeExecutionReference);
            }

            return execute;
        }

        private static Action<T> WrapExecute<T>(
            Action<T> execute,
            BaseViewModel viewModel,
            bool useIsBusyWrapper,
            bool notifyIsBusyChanged)
        {
            if (viewModel != null)
            {
                if (useIsBusyWrapper)
                {
                    var isBusyReference = execute;
                    // Wrap takes a parameterless action, so the argument of each call is closed
                    // over and handed to the inner delegate.
                    execute = parameter =>
                        viewModel.ExecutionStateWrapper.Wrap(() => isBusyReference(parameter), notifyIsBusyChanged);
                }

                var safeExecutionReference = execute;
                execute = parameter => viewModel.SafeExecutionWrapper.Wrap(() => safeExecutionReference(parameter));
            }

            return execute;
        }

        /// <summary>
        /// Asynchronous counterpart that uses WrapAsync at both layers. awaitWhenBusy goes only to
        /// the busy layer and is ignored when useIsBusyWrapper is false.
        /// </summary>
        private static Func<Task> WrapExecute(
            Func<Task> execute,
            BaseViewModel viewModel,
            bool useIsBusyWrapper,
            bool notifyIsBusyChanged,
            bool awaitWhenBusy = false)
        {
            if (viewModel != null)
            {
                if (useIsBusyWrapper)
                {
                    var isBusyReference = execute;
                    execute = () => viewModel.ExecutionStateWrapper.WrapAsync(isBusyReference, notifyIsBusyChanged, awaitWhenBusy);
                }

                var safeExecutionReference = execute;
                execute = () => viewModel.SafeExecutionWrapper.WrapAsync(safeExecutionReference);
            }

            return execute;
        }

        /// <summary>
        /// Serves both the parameterized and the CancellationToken task overloads. The argument is
        /// closed over and forwarded to the inner delegate at each layer.
        /// </summary>
        private static Func<T, Task> WrapExecute<T>(
            Func<T, Task> execute,
            BaseViewModel viewModel,
            bool useIsBusyWrapper,
            bool notifyIsBusyChanged,
            bool awaitWhenBusy = false)
        {
            if (viewModel != null)
            {
                if (useIsBusyWrapper)
                {
                    var isBusyReference = execute;
                    execute = parameter =>
                        viewModel.ExecutionStateWrapper.WrapAsync(() => isBusyReference(parameter),
                            notifyIsBusyChanged, awaitWhenBusy);
                }

                var safeExecutionReference = execute;
                execute = parameter => viewModel.SafeExecutionWrapper.WrapAsync(() => safeExecutionReference(parameter));
            }

            return execute;
        }

        /// <summary>
        /// The command's result is the Task&lt;TResult&gt; that SafeExecutionWrapper.WrapAsync
        /// returns for the inner call.
        /// </summary>
        private static Func<TParam, Task<TResult>> WrapExecute<TParam, TResult>(
            Func<TParam, Task<TResult>> execute,
            BaseViewModel viewModel,
            bool useIsBusyWrapper,
            bool notifyIsBusyChanged,
            bool awaitWhenBusy = false)
        {
            if (viewModel != null)
            {
                if (useIsBusyWrapper)
                {
                    var isBusyReference = execute;
                    execute = parameter => viewModel.ExecutionStateWrapper.WrapAsync(() => isBusyReference(parameter),
                        notifyIsBusyChanged, awaitWhenBusy);
                }

                var safeExecutionReference = execute;
                execute = parameter => viewModel.SafeExecutionWrapper.WrapAsync(() => safeExecutionReference(parameter));
            }

            return execute;
        }

        /// <summary>
        /// Same layering without a parameter. Both layers must return Task&lt;TResult&gt; for the
        /// delegate type to hold.
        /// </summary>
        private static Func<Task<TResult>> WrapExecute<TResult>(
            Func<Task<TResult>> execute,
            BaseViewModel viewModel,
            bool useIsBusyWrapper,
            bool notifyIsBusyChanged,
            bool awaitWhenBusy = false)
        {
            if (viewModel != null)
            {
                if (useIsBusyWrapper)
                {
                    var isBusyReference = execute;
                    execute = () => viewModel.ExecutionStateWrapper.WrapAsync(() => isBusyReference(),
                        notifyIsBusyChanged, awaitWhenBusy);
                }

                var safeExecutionReference = execute;
                execute = () => viewModel.SafeExecutionWrapper.WrapAsync(() => safeExecutionReference());
            }

            return execute;
        }

        /// <summary>
        /// Synchronous function wrapper: each Wrap call returns a TResult, and the outer one
        /// becomes the command's output.
        /// </summary>
        private static Func<TParam, TResult> WrapExecute<TParam, TResult>(
            Func<TParam, TResult> execute,
            BaseViewModel viewModel,
            bool useIsBusyWrapper,
            bool notifyIsBusyChanged)
        {
            if (viewModel != null)
            {
                if (useIsBusyWrapper)
                {
                    var isBusyReference = execute;
                    execute = parameter =>
                        viewModel.ExecutionStateWrapper.Wrap(() => isBusyReference(parameter), notifyIsBusyChanged);
                }

                var safeExecutionReference = execute;
                execute = parameter => viewModel.SafeExecutionWrapper.Wrap(() => safeExecutionReference(parameter));
            }

            return execute;
        }
    }
}
