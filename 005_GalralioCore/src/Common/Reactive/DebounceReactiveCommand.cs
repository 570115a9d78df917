using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Reactive.Concurrency;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using DebounceMonitoring;
using Galralio.Core.Common.Logger;
using ReactiveUI;
using Serilog;

namespace Galralio.Core.Common.Reactive
{
	/// <typeparam name="TParam">
	/// The type of the parameter passed to the command.
	/// </typeparam>
	/// <typeparam name="TResult">
	/// The type of the command result.
	/// If there is no requirement to provide some result use <see cref="Unit"/>.
	/// </typeparam> 
	public class DebounceReactiveCommand<TParam, TResult> : ReactiveCommand<TParam, TResult>
	{
		/// <summary>
		/// One logger for all closed generic types, tagged with the class name.
		/// </summary>
		private static readonly ILogger Logger = Serilog.Log.Logger.WithTag(nameof(DebounceReactiveCommand<TParam, TResult>));

		private readonly bool _debounceEnable;
		private readonly int _debounceMs;
		private readonly string _method;
		private readonly string _target;
		private volatile bool _isDisposed;

		public DebounceReactiveCommand(
            Func<TParam, IObservable<TResult>> execute, 
            MethodInfo methodInfo,
            Type targetType,
            IObservable<bool> canExecute, 
            IScheduler outputScheduler = null,
            int debounceMs = DebounceReactiveCommand.DebounceMs)
			: base(execute, canExecute, outputScheduler)
		{
			_debounceMs = debounceMs;
			// Zero or a negative value turns debouncing off entirely.
			_debounceEnable = debounceMs > 0;

			// Method and target are only used to make log lines show which handler ran; empty when
			// no method is known.
			_method = methodInfo?.ToString() ?? string.Empty;
			_target = targetType?.FullName ?? GetType().FullName;
		}

		/// <summary>
		/// Every execution path goes through this override, so debounce, disposed and can-execute
		/// checks all apply before the base runs.
		/// </summary>
		protected override void ICommandExecute(object parameter)
		{
			// Logged before the checks, so skipped taps also appear in the debug log.
			Logger.Debug("Try Execute: {Method} -> {Target}", _method, _target);

			try
			{
				// Order matters: the disposed check comes first so a disposed command never
				// reaches the debounce helper; the debounce check runs before CanExecute, so a tap
				// inside the window is dropped even when the command could run.
				if (_isDisposed ||
				    (_debounceEnable && this.DebounceHere(_debounceMs)) ||
				    !this.ICommandCanExecute(parameter))
				{
					return;
				}

				// Exceptions thrown synchronously here are logged and swallowed, so a failing
				// command never crashes the caller.
				base.ICommandExecute(parameter);
			}
			catch (Exception exception)
			{
				Logger.Error(exception, "Exception: {Method} -> {Target}", _method, _target);
			}
		}

		/// <summary>
		/// A disposed command reports it cannot run, whatever the base state says.
		/// </summary>
		protected override bool ICommandCanExecute(object parameter)
		{
			return !_isDisposed && base.ICommandCanExecute(parameter);
		}

		protected override void Dispose(bool disposing)
		{
			// Only the first explicit dispose does the work; repeated or finalizer calls are
			// ignored.
			if (!disposing || _isDisposed)
			{
				return;
			}

			// Set before base disposal so concurrent taps see the command as disposed at once;
			// volatile makes the flag visible across threads.
			_isDisposed = true;
			base.Dispose(disposing);
		}
	}

	public static class DebounceReactiveCommand
	{
		/// <summary>
		/// Default debounce window in milliseconds used by every factory method.
		/// </summary>
		public const int DebounceMs = 500;

		/// <param name="execute">
		/// The execution logic, invoked each time the command is invoked.</param>
		/// <param name="canExecute">
		/// Specifies whether the command can execute.</param>
		/// <param name="outputScheduler">
		/// Choose at with Scheduler the result will be transmitted.</param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="execute"/> is <c>null</c></exception>
		/// <returns>A new command.</returns>
		public static DebounceReactiveCommand<Unit, Unit> Create(
			Action execute,
			IObservable<bool> canExecute = null,
			IScheduler outputScheduler = null,
			int debounceMs = DebounceMs,
            MethodInfo methodInfo = null,
            Type targetType = null)
		{
			// Checked here because the delegate's Method and Target are read below.
			if (execute == null) throw new ArgumentNullException("execute");

			return new DebounceReactiveCommand<Unit, Unit>(
				_ => Observable.Create<Unit>(observer =>
				                             {
					                             // The action runs synchronously on subscription,
					                             // then emits one value and completes, matching
					                             // ReactiveCommand's single-result contract.
					                             execute();
					                             observer.OnNext(Unit.Default);
					                             observer.OnCompleted();
					                             return Disposable.Empty;
				                             }),
				methodInfo ?? execute.Method,
                targetType ?? execute.Target?.GetType(),
                canExecute ?? TrueObservable,
				outputScheduler,
				debounceMs);
		}

		/// <typeparam name="TResult">The type of the command result.</typeparam>
		/// <param name="execute">
		/// The execution logic, invoked each time the command is invoked.</param>
		/// <param name="canExecute">
		/// Specifies whether the command can execute.</param>
		/// <param name="outputScheduler">
		/// Choose at with Scheduler the result will be transmitted.</param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="execute"/> is <c>null</c></exception>
		/// <returns>A new command.</returns>
		public static DebounceReactiveCommand<Unit, TResult> Create<TResult>(
			Func<TResult> execute,
			IObservable<bool> canExecute = null,
			IScheduler outputScheduler = null,
			int debounceMs = DebounceMs,
            MethodInfo methodInfo = null,
            Type targetType = null)
		{
			if (execute == null) throw new ArgumentNullException("execute");

			return new DebounceReactiveCommand<Unit, TResult>(
				_ => Observable.Create<TResult>(observer =>
				                                {
					                                observer.OnNext(execute());
					                                observer.OnCompleted();
					                                return Disposable.Empty;
				                                }),
				methodInfo ?? execute.Method,
                targetType ?? execute.Target?.GetType(),
                canExecute ?? TrueObservable,
				outputScheduler,
				debounceMs);
		}

		/// <typeparam name="TParam">The type of the parameter passed to the command.</typeparam>
		/// <param name="execute">
		/// The execution logic, invoked each time the command is invoked.</param>
		/// <param name="canExecute">
		/// Specifies whether the command can execute.</param>
		/// <param name="outputScheduler">
		/// Choose at with Scheduler the result will be transmitted.</param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="execute"/> is <c>null</c></exception>
		/// <returns>A new command.</returns>
		public static DebounceReactiveCommand<TParam, Unit> Create<TParam>(
			Action<TParam> execute,
			IObservable<bool> canExecute = null,
			IScheduler outputScheduler = null,
			int debounceMs = DebounceMs,
			MethodInfo methodInfo = null,
			Type targetType = null)
		{
			if (execute == null) throw new ArgumentNullException("execute");

			return new DebounceReactiveCommand<TParam, Unit>(
				param => Observable.Create<Unit>(observer =>
				                                 {
					                                 execute(param);
					                                 observer.OnNext(Unit.Default);
					                                 observer.OnCompleted();
					                                 return Disposable.Empty;
				                                 }),
				methodInfo ?? execute.Method,
                targetType ?? execute.Target?.GetType(),
                canExecute ?? TrueObservable,
				outputScheduler,
				debounceMs);
		}

		/// <typeparam name="TParam">The type of the parameter passed to the command.</typeparam>
		/// <typeparam name="TResult">The type of the command result.</typeparam>
		/// <param name="execute">The execution logic, invoked each time the command is invoked.</param>
		/// <param name="canExecute">
		/// Specifies whether the command can execute.</param>
		/// <param name="outputScheduler">
		/// Choose at with Scheduler the result will be transmitted.</param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="execute"/> is <c>null</c></exception>
		/// <returns>A new command.</returns>
		public static DebounceReactiveCommand<TParam, TResult> Create<TParam, TResult>(
			Func<TParam, TResult> execute,
			IObservable<bool> canExecute = null,
			IScheduler outputScheduler = null,
			int debounceMs = DebounceMs,
			MethodInfo methodInfo = null,
			Type targetType = null)
		{
			if (execute == null) throw new ArgumentNullException("execute");

			return new DebounceReactiveCommand<TParam, TResult>(
				param => Observable.Create<TResult>(observer =>
				                                    {
					                                    observer.OnNext(execute(param));
					                                    observer.OnCompleted();
					                                    return Disposable.Empty;
				                                    }),
				methodInfo ?? execute.Method,
                targetType ?? execute.Target?.GetType(),
                canExecute ?? TrueObservable,
				outputScheduler,
				debounceMs);
		}

		/// <param name="execute">
		/// The execution logic, invoked each time the command is invoked.</param>
		/// <param name="canExecute">
		/// Specifies whether the command can execute.</param>
		/// <param name="outputScheduler">
		/// Choose at with Scheduler the result will be transmitted.</param>
		/// <exception cref="ArgumentNullException"><paramref name="execute"/> is <c>null</c></exception>
		/// <returns>A new command.</returns>
		public static DebounceReactiveCommand<Unit, TResult> CreateFromObservable<TResult>(
			Func<IObservable<TResult>> execute,
			IObservable<bool> canExecute = null,
			IScheduler outputScheduler = null,
			int debounceMs = DebounceMs,
			MethodInfo methodInfo = null,
			Type targetType = null)
		{
			if (execute == null) throw new ArgumentNullException("execute");

			return new DebounceReactiveCommand<Unit, TResult>(
				_ => execute(),
				methodInfo ?? execute.Method,
                targetType ?? execute.Target?.GetType(),
                canExecute ?? TrueObservable,
				outputScheduler,
				debounceMs);
		}

		/// <typeparam name="TParam">The type of the parameter passed to the command.</typeparam>
		/// <typeparam name="TResult">The type of the command result.</typeparam>
		/// <param name="execute">
		/// The execution logic, invoked each time the command is invoked.</param>
		/// <param name="canExecute">
		/// Specifies whether the command can execute.</param>
		/// <param name="outputScheduler">
		/// Choose at with Scheduler the result will be transmitted.</param>
		/// <exception cref="ArgumentNullException"><paramref name="execute"/> is <c>null</c></exception>
		/// <returns>A new command.</returns>
		public static DebounceReactiveCommand<TParam, TResult> CreateFromObservable<TParam, TResult>(
			Func<TParam, IObservable<TResult>> execute,
			IObservable<bool> canExecute = null,
			IScheduler outputScheduler = null,
			int debounceMs = DebounceMs,
			MethodInfo methodInfo = null,
			Type targetType = null)
		{
			if (execute == null) throw new ArgumentNullException("execute");

			return new DebounceReactiveCommand<TParam, TResult>(
				execute,
				methodInfo ?? execute.Method,
                targetType ?? execute.Target?.GetType(),
                canExecute ?? TrueObservable,
				outputScheduler,
				debounceMs);
		}

        /// <typeparam name="TResult">The type of the result to return.</typeparam>
        /// <param name="execute">
        /// The execution logic, invoked each time the command is invoked.</param>
        /// <param name="canExecute">
        /// Specifies whether the command can execute.</param>
        /// <param name="outputScheduler">
        /// Choose at with Scheduler the result will be transmitted.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="execute"/> is <c>null</c></exception>
        /// <returns>A new command.</returns>
        public static DebounceReactiveCommand<Unit, TResult> CreateFromTask<TResult>(
			Func<Task<TResult>> execute,
			IObservable<bool> canExecute = null,
			IScheduler outputScheduler = null,
			int debounceMs = DebounceMs,
			MethodInfo methodInfo = null,
			Type targetType = null)
        {
            if (execute == null) throw new ArgumentNullException("execute");

            // The task starts only when the observable is subscribed, that is once per execution,
            // not when the command is created.
            return CreateFromObservable(
                () => execute().ToObservable(),
                canExecute,
                outputScheduler,
                debounceMs,
				methodInfo ?? execute.Method,
                targetType ?? execute.Target?.GetType());
        }

        /// <typeparam name="TResult">The type of the result to return.</typeparam>
        /// <param name="execute">
        /// The execution logic, invoked each time the command is invoked. Takes a cancellation token which
        /// stops the operation.
        ///</param>
        /// <param name="canExecute">
        /// Specifies whether the command can execute.</param>
        /// <param name="outputScheduler">
        /// Choose at with Scheduler the result will be transmitted.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="execute"/> is <c>null</c></exception>
        /// <returns>A new command.</returns>
        public static DebounceReactiveCommand<Unit, TResult> CreateFromTask<TResult>(
			Func<CancellationToken, Task<TResult>> execute,
			IObservable<bool> canExecute = null,
			IScheduler outputScheduler = null,
			int debounceMs = DebounceMs,
			MethodInfo methodInfo = null,
			Type targetType = null)
        {
            if (execute == null) throw new ArgumentNullException("execute");

            return CreateFromObservable(
                () => Observable.FromAsync(execute),
                canExecute,
                outputScheduler,
                debounceMs,
				methodInfo ?? execute.Method,
                targetType ?? execute.Target?.GetType());
        }

        /// <param name="execute">
        /// The execution logic, invoked each time the command is invoked.</param>
        /// <param name="canExecute">
        /// Specifies whether the command can execute.</param>
        /// <param name="outputScheduler">
        /// Choose at with Scheduler the result will be transmitted.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="execute"/> is <c>null</c></exception>
        /// <returns>A new command.</returns>
        public static DebounceReactiveCommand<Unit, Unit> CreateFromTask(
			Func<Task> execute,
			IObservable<bool> canExecute = null,
			IScheduler outputScheduler = null,
			int debounceMs = DebounceMs,
			MethodInfo methodInfo = null,
			Type targetType = null)
        {
            if (execute == null) throw new ArgumentNullException("execute");

            return CreateFromObservable(
                () => execute().ToObservable(),
                canExecute,
                outputScheduler,
                debounceMs,
				methodInfo ?? execute.Method,
                targetType ?? execute.Target?.GetType());
        }

        /// <param name="execute">
        /// The execution logic, invoked each time the command is invoked. Takes a cancellation token which
        /// stops the operation.
        /// </param>
        /// <param name="canExecute">
        /// Specifies whether the command can execute.</param>
        /// <param name="outputScheduler">
        /// Choose at with Scheduler the result will be transmitted.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="execute"/> is <c>null</c></exception>
        /// <returns>A new command.</returns>
        public static DebounceReactiveCommand<Unit, Unit> CreateFromTask(
			Func<CancellationToken, Task> execute,
			IObservable<bool> canExecute = null,
			IScheduler outputScheduler = null,
			int debounceMs = DebounceMs,
			MethodInfo methodInfo = null,
			Type targetType = null)
        {
            if (execute == null) throw new ArgumentNullException("execute");

            return CreateFromObservable(
                () => Observable.FromAsync(execute),
                canExecute,
                outputScheduler,
                debounceMs,
				methodInfo ?? execute.Method,
                targetType ?? execute.Target?.GetType());
        }

        /// <typeparam name="TParam">The type of the parameter passed to the command.</typeparam>
        /// <typeparam name="TResult">The type of the result to return.</typeparam>
        /// <param name="execute">
        /// The execution logic, invoked each time the command is invoked.</param>
        /// <param name="canExecute">
        /// Specifies whether the command can execute.</param>
        /// <param name="outputScheduler">
        /// Choose at with Scheduler the result will be transmitted.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="execute"/> is <c>null</c></exception>
        /// <returns>A new command.</returns>
        public static DebounceReactiveCommand<TParam, TResult> CreateFromTask<TParam, TResult>(
			Func<TParam, Task<TResult>> execute,
			IObservable<bool> canExecute = null,
			IScheduler outputScheduler = null,
			int debounceMs = DebounceMs,
			MethodInfo methodInfo = null,
			Type targetType = null)
        {
            if (execute == null) throw new ArgumentNullException("execute");

            return CreateFromObservable<TParam, TResult>(
                param => execute(param).ToObservable(),
                canExecute,
                outputScheduler,
                debounceMs,
				methodInfo ?? execute.Method,
                targetType ?? execute.Target?.GetType());
        }

        /// <typeparam name="TParam">The type of the parameter passed to the command.</typeparam>
        /// <typeparam name="TResult">The type of the result to return.</typeparam>
        /// <param name="execute">
        /// The execution logic, invoked each time the command is invoked. Takes a cancellation token which
        /// stops the operation.
        /// </param>
        /// <param name="canExecute">
        /// Specifies whether the command can execute.</param>
        /// <param name="outputScheduler">
        /// Choose at with Scheduler the result will be transmitted.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="execute"/> is <c>null</c></exception>
        /// <returns>A new command.</returns>
        public static DebounceReactiveCommand<TParam, TResult> CreateFromTask<TParam, TResult>(
			Func<TParam, CancellationToken, Task<TResult>> execute,
			IObservable<bool> canExecute = null,
			IScheduler outputScheduler = null,
			int debounceMs = DebounceMs,
			MethodInfo methodInfo = null,
			Type targetType = null)
        {
            if (execute == null) throw new ArgumentNullException("execute");

            return CreateFromObservable<TParam, TResult>(
                param => Observable.FromAsync(ct => execute(param, ct)),
                canExecute,
                outputScheduler,
                debounceMs,
				methodInfo ?? execute.Method,
                targetType ?? execute.Target?.GetType());
        }

        /// <typeparam name="TParam">The type of the parameter passed to the command.</typeparam>
        /// <param name="execute">
        /// The execution logic, invoked each time the command is invoked.</param>
        /// <param name="canExecute">
        /// Specifies whether the command can execute.</param>
        /// <param name="outputScheduler">
        /// Choose at with Scheduler the result will be transmitted.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="execute"/> is <c>null</c></exception>
        /// <returns>A new command.</returns>
        public static DebounceReactiveCommand<TParam, Unit> CreateFromTask<TParam>(
			Func<TParam, Task> execute,
			IObservable<bool> canExecute = null,
			IScheduler outputScheduler = null,
			int debounceMs = DebounceMs,
			MethodInfo methodInfo = null,
			Type targetType = null)
        {
            if (execute == null) throw new ArgumentNullException("execute");

            // The explicit TParam on the lambda lets the compiler pick the parameterised overload.
            return CreateFromObservable(
                (TParam param) => execute(param).ToObservable(),
                canExecute,
                outputScheduler,
                debounceMs,
				methodInfo ?? execute.Method,
                targetType ?? execute.Target?.GetType());
        }

        /// <typeparam name="TParam">The type of the parameter passed to the command.</typeparam>
        /// <param name="execute">
        /// The execution logic, invoked each time the command is invoked.
        /// Takes a cancellation token which stops the operation.
        /// </param>
        /// <param name="canExecute">
        /// Specifies whether the command can execute.</param>
        /// <param name="outputScheduler">
        /// Choose at with Scheduler the result will be transmitted.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="execute"/> is <c>null</c></exception>
        /// <returns>A new command.</returns>
        public static DebounceReactiveCommand<TParam, Unit> CreateFromTask<TParam>(
			Func<TParam, CancellationToken, Task> execute,
			IObservable<bool> canExecute = null,
			IScheduler outputScheduler = null,
			int debounceMs = DebounceMs,
			MethodInfo methodInfo = null,
			Type targetType = null)
        {
            if (execute == null) throw new ArgumentNullException("execute");

            return CreateFromObservable(
                (TParam param) => Observable.FromAsync(ct => execute(param, ct)),
                canExecute,
                outputScheduler,
                debounceMs,
				methodInfo ?? execute.Method,
                targetType ?? execute.Target?.GetType());
        }

        /// <summary>
        /// Shared always-true condition used when no canExecute is given.
        /// </summary>
        private static readonly IObservable<bool> TrueObservable = Observable.Return(true);
	}
}
