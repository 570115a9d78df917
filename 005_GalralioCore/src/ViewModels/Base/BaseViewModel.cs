/*
 * A base for view models that resolves navigation and settings services from the shared container
 * and sets up busy-state and error handling. The subscriptions it sets up go into
 * SubscriptionDisposables, and Dispose tears them down together with the commands and the
 * cancellation source. Exceptions thrown by its subscribers are logged, and changes in the
 * execution wrapper's busy state are copied to MainContentState on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Common.Logger;
using Galralio.Core.Common.RxHelpers;
using Galralio.Core.Common.Utils;
using Galralio.Core.Common.Wrappers;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Navigation;
using Galralio.Core.Services.Settings;
using ReactiveMarbles.ObservableEvents;
using ReactiveUI;
using Serilog;
using Splat;

namespace Galralio.Core.ViewModels.Base
{
    public abstract class BaseViewModel : ReactiveObject, IBaseViewModel, IBaseViewModelDisposable, IEnableLogger
    {
        protected readonly Serilog.ILogger logger;
        private readonly CancellationDisposable _cancellationTokenSource = new();

        public BaseViewModel()
        {
            logger = this.Logger();
            NavigationManager = BaseCompositionRoot.Container.Resolve<INavigationManager>();
            SettingsService = BaseCompositionRoot.Container.Resolve<ISettingsService>();
            // CanIsBusy is passed as a delegate, so subclasses can override it to control whether
            // this state may show as busy.
            MainContentState = new ContentState(
                LayoutState.None,
                CanIsBusy);
            ExecutionStateWrapper = new ExecutionStateWrapper();
            SafeExecutionWrapper = new SafeExecutionWrapper(OnExceptionHandledAsync);

            SubscriptionDisposables.DisposeInformation(logger, nameof(SubscriptionDisposables));
            CommandDisposables.DisposeInformation(logger, nameof(CommandDisposables));

            AuthorizeCommand = this.CreateCommandFromTask(AuthorizeFromDemoAsync);

            // Throttle logs only the last exception in each 250 ms burst, so rapid repeats produce
            // one entry.
            Observable.Merge(ThrownExceptions)
                .Throttle(TimeSpan.FromMilliseconds(250), RxApp.MainThreadScheduler)
                .Subscribe((Exception ex) => logger.Error(ex))
                .DisposeWith(SubscriptionDisposables);

            // A busy period shorter than 300 ms never reaches MainContentState, because only the
            // value after a 300 ms pause is applied.
            ExecutionStateWrapper.Events().IsBusyChanged
                .Throttle(TimeSpan.FromMilliseconds(300))
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(_ => MainContentState.IsBusy = ExecutionStateWrapper.IsBusy)
                .DisposeWith(SubscriptionDisposables);
        }

        public ContentState MainContentState { get; }
        public ExecutionStateWrapper ExecutionStateWrapper { get; }
        public SafeExecutionWrapper SafeExecutionWrapper { get; }
        public CompositeDisposable SubscriptionDisposables { get; private set; } = new();
        public CompositeDisposable CommandDisposables { get; private set; } = new();

        public bool IsDemo { get; set; }

        protected INavigationManager NavigationManager { get; }
        protected ISettingsService SettingsService { get; }
        protected CancellationToken CancellationToken => _cancellationTokenSource.Token;

        public ICommand AuthorizeCommand { get; }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual bool CanIsBusy()
        {
            return true;
        }

        /// <summary>
        /// The isDisposing flag is ignored, so cleanup is the same on every call.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            DisposeCompositeDisposables();
        }

        /// <summary>
        /// Disposing the CancellationDisposable cancels CancellationToken, and a disposed
        /// CompositeDisposable disposes anything added to it later at once.
        /// </summary>
        protected void DisposeCompositeDisposables()
        {
            _cancellationTokenSource?.Dispose();
            SubscriptionDisposables?.Dispose();
            CommandDisposables?.Dispose();
        }

        protected virtual Task OnExceptionHandledAsync(Exception exception)
        {
            logger.Error(exception);
            return Task.CompletedTask;
        }

        protected bool SetProperty<T>(
            ref T storage,
            T value,
            [CallerMemberName] string propertyName = null)
        {
            // Returns false without notifying when the value is equal by the default comparer, so
            // bindings see no change event for a same-value set.
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;

            storage = value;
            this.RaisePropertyChanged(propertyName);
            return true;
        }

        protected Task SendDemoAccessEvent()
        {
            // Routes through the virtual method so that a subclass's override is used.
            return AuthorizeFromDemoAsync();
        }

        protected virtual Task AuthorizeFromDemoAsync()
        {
            // Passes the runtime type of the subclass, not BaseViewModel.
            return ConstUtils.AuthorizeFromDemoAsync(GetType());
        }
    }
}
