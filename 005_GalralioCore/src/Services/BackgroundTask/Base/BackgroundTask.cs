/*
 * Runs a subclass's ExecuteAsync on a fixed interval and also as soon as the task is enabled, but
 * only while Start has enabled it and the platform's app-resume stream reports true. Start and
 * Stop push into a subject that feeds both the combined enable state and the immediate trigger.
 * Each run goes through a command built from ExecuteTaskAsync, and exceptions are routed to an
 * overridable handler that logs them. The constructor emits false, so nothing runs until Start.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Galralio.Core.Common.Logger;
using Galralio.Core.Common.Reactive;
using Galralio.Core.Extensions;
using ReactiveUI;
using Serilog;

namespace Galralio.Core.Services.BackgroundTask.Base
{
    public abstract class BackgroundTask : IBackgroundTask
    {
        public BackgroundTask()
        {
            logger = this.Logger();
            var executeCommand = DebounceReactiveCommand.CreateFromTask(ExecuteTaskAsync);
            var isEnableConnectableObservable = _isEnableSubject.AsObservable().Publish();
            var isEnableObservable = HProvider.Shared.IsAppResumeObservable
                .CombineLatest(
                    isEnableConnectableObservable,
                    (b1, b2) => b1 && b2)
                .DistinctUntilChanged()
                .LogInformation(logger, a => $"IsEnable {a}");
            // Interval is read once here, so later changes to its value do not change the tick
            // rate. Disposing Timer ends both triggers.
            Timer = Observable
                .Merge(
                    Observable.Interval(Interval)
                        .ToSignal()
                        .SubscribeOn(RxApp.TaskpoolScheduler)
                        .ObserveOn(RxApp.TaskpoolScheduler)
                        .LogInformation(logger, _ => "Try Invoke by Interval"),
                    isEnableConnectableObservable
                        .Where(a => a)
                        .ToSignal())
                .Where(isEnableObservable, true)
                .LogInformation(logger, _ => "Try Invoke 2")
                .InvokeCommand(executeCommand);
            isEnableConnectableObservable
                .Connect();
            // Emitted after Connect so the combined enable state starts from a known false.
            _isEnableSubject.OnNext(false);
        }

        protected readonly ILogger logger;
        protected abstract TimeSpan Interval { get; }
        protected abstract Task ExecuteAsync();
        private readonly ISubject<bool> _isEnableSubject = new Subject<bool>();

        public IDisposable Timer { get; }

        public void Start()
        {
            logger.InformationEx("Start");
            _isEnableSubject.OnNext(true);
        }

        public void Stop()
        {
            logger.InformationEx("Stop");
            _isEnableSubject.OnNext(false);
        }

        /// <summary>
        /// Only logs in the base class; subclasses can override it to drop their state when
        /// stopped.
        /// </summary>
        public virtual void Flush()
        {
            logger.InformationEx("Flush");
        }

        protected async Task ExecuteTaskAsync()
        {
            logger.InformationEx("ExecuteTaskAsync");

            // Subclasses can veto a run through CanExecute without it counting as a failure.
            if (!CanExecute())
                return;

            try
            {
                await ExecuteAsync();
            }
            catch (Exception e)
            {
                // Exceptions are handled here, so a failing run is passed to the handler instead
                // of being thrown back to the command.
                await HandleExceptionAsync(e);
            }
        }

        protected virtual bool CanExecute() => true;

        protected virtual async Task HandleExceptionAsync(Exception ex)
        {
            // Yield makes the logging continue asynchronously instead of running synchronously
            // inside the catch.
            await Task.Yield();
            logger.Error(ex, "The execution is failed");
        }
    }
}
