/*
 * Base page view models that push appearing and disappearing into a BehaviorSubject. That subject
 * drives an in-app communication request 1.5 seconds after the first appearance and a network
 * check on every appearance. Exceptions from the streams returned by SetupErrorHandling are
 * merged, throttled, logged and shown as toasts once Prepare() subscribes them. Closing cancels
 * CancellationTokenSrc, stops connectivity monitoring and asks NavigationManager to close the
 * page. Generic variants add a typed Prepare for navigation parameters and a result delivered
 * through CloseCompletionSource.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using DebounceMonitoring;
using Galralio.Core.Common;
using Galralio.Core.Common.Logger;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Network;
using Galralio.Core.Services.Platform;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Base
{
    public abstract class BasePageViewModel : BaseOnboardingViewModel, IBasePageViewModel
    {
        private const int MaxPressedCount = 1;

        private readonly ISubject<bool> _isAppearing;
        private readonly IDialogsService _dialogsService;
        private readonly INetworkService _networkService;
        private readonly IPlatformSystemNavigationService _platformSystemService;

        private int _backButtonPressedCount;
        
        public BasePageViewModel()
        {
            // Starts at false, so a new subscriber gets the current state at once, and
            // IsFirstAppearingObservable waits for the first true.
            _isAppearing = new BehaviorSubject<bool>(false);
            CancellationTokenSrc = new CancellationTokenSource();
            IsAppearingObservable = _isAppearing.AsObservable();
            CloseCommand = new AsyncRelayCommand(CloseAsync);
            _dialogsService = BaseCompositionRoot.Container.Resolve<IDialogsService>();
            _networkService = BaseCompositionRoot.Container.Resolve<INetworkService>();
            _platformSystemService = BaseCompositionRoot.Container.Resolve<IPlatformSystemNavigationService>();
            IsAppStoreChecking = SettingsService.UserInfo.IsAppStoreChecking();
            
            // View models that are ITabSelectionViewModelAware are skipped here and in the network
            // check below. The command receives a null array.
            IsFirstAppearingObservable
                .Where(a => a && this is not ITabSelectionViewModelAware)
                .Delay(TimeSpan.FromMilliseconds(1500))
                .Select(_ => (InAppCommunicationModel[])null)
                .InvokeCommand(ShowInAppCommunicationCommand)
                .DisposeWith(SubscriptionDisposables);

            // Runs on every appearance, not only the first, but only when the network service
            // allows network issue toasts.
            IsAppearingObservable
                .Where(a => a
                            && _networkService is { CanShowNetworkIssue: true }
                            && this is not ITabSelectionViewModelAware)
                .Subscribe(async _ =>
                {
                    if (_dialogsService == null || _networkService == null)
                    {
                        return;
                    }

                    // When the network is reachable, any current toast, such as an earlier network
                    // warning, is closed.
                    if (await _networkService.CheckAvailableNetworkAccess())
                    {
                        await _dialogsService.CloseCurrentToastAsync();
                        return;
                    }

                    // Subclasses can suppress the warning by overriding ShouldShowNetworkIssue; it
                    // is also skipped while UserInfo is null.
                    if (ShouldShowNetworkIssue()
                        && SettingsService.UserInfo != null)
                    {
                        await _dialogsService.CloseCurrentToastAsync();
                        await _dialogsService.ToastAsync("Проблемы с сетью",
                                backgroundColor: CoreColors.TextDanger);
                    }
                })
                .DisposeWith(SubscriptionDisposables);
        }

        #region Calculated properties and fields
        
        [ObservableAsProperty]
        public IList<string> Errors { get; }

        public bool IsAppeared { get; private set; }
        
        protected IObservable<bool> IsAppearingObservable { get; }

        protected IObservable<bool> IsFirstAppearingObservable
            => IsAppearingObservable
                .Where(a => a)
                .Take(1);
        
        protected CancellationTokenSource CancellationTokenSrc { get; set; }

        /// <summary>
        /// Each read of this property calls InitializeAsync again and returns a new task.
        /// </summary>
        public Task InitializeTask => SafeInitializeAsync();
        
        [Reactive]
        public bool IsRootPage { get; set; }

        public bool IsAppStoreChecking { get; private set; }

        public IAsyncRelayCommand CloseCommand { get; }

        #endregion

        #region Constructors

        #endregion

        #region Base methods

        public virtual Task InitializeAsync()
            => Task.CompletedTask;
        
        public virtual void Prepare(UriNavigationParameter param) { }

        public virtual void ViewAppearing()
        {
            logger.InformationEx();
            
            IsAppeared = true;
            // The back-press counter used by HidingAppNotification restarts on each appearance.
            _backButtonPressedCount = 0;
            _isAppearing.OnNext(true);
            // Stopping first means monitoring restarts on every appearance instead of being
            // started on top of a running one.
            _networkService.StopMonitoringConnectivity();
            _networkService.StartMonitoringConnectivity();
        }

        public virtual void ViewDisappearing()
        {
            IsAppeared = false;
            _isAppearing.OnNext(false);
            _networkService.StopMonitoringConnectivity();
        }

        public virtual void Prepare()
        {
            logger.InformationEx();

            // The virtual overload picks the exception streams (by default only ThrownExceptions)
            // and the private one subscribes them; each call adds another subscription.
            SetupErrorHandling(SetupErrorHandling());
        }

        public bool SendBackButtonPressed() => OnBackButtonPressed();

        /// <summary>
        /// Returns false when there is no page to go back to, so the back press is left unhandled;
        /// otherwise it starts CloseAsync without awaiting it and reports the press as handled.
        /// </summary>
        protected virtual bool OnBackButtonPressed()
        {
            if (!NavigationManager.CanGoBack())
            {
                return false;
            }

            CloseAsync().FireAndForget();
            return true;
        }
        #endregion

        #region Custom methods

        protected virtual bool ShouldShowNetworkIssue() => true;

        /// <summary>
        /// Returns true only when the toast was shown. With MaxPressedCount at 1, the counter
        /// becomes at least 1 after the increment. It falls back to 0 only when DebounceHere
        /// returns false, so that is the only case where the toast appears on Android. Other
        /// platforms always get false.
        /// </summary>
        protected bool HidingAppNotification()
        {
            _backButtonPressedCount++;

            if (!this.DebounceHere(2000))
            {
                _backButtonPressedCount = 0;
            }

            if (HProvider.Shared.DevicePlatform != HDevicePlatform.Android ||
                _backButtonPressedCount >= MaxPressedCount)
            {
                return false;
            }

            _dialogsService.Toast("Нажмите еще раз для выхода");
            return true;
        }

        protected Task ForceCloseAsync()
        {
            // Cancels pending work tied to CancellationTokenSrc before navigation closes the page.
            BeforeClose();
            _networkService.StopMonitoringConnectivity();
            return NavigationManager.CloseAsync(this);
        }

        #endregion

        #region IDisposable Support method

        protected override void Dispose(bool isDisposing)
        {
            // Disposal of the composite disposables runs on the thread pool and is not awaited.
            Task.Run(DisposeCompositeDisposables);
        }

        protected void BeforeClose()
        {
            // The checks keep a null source and a second cancellation from being touched.
            if (CancellationTokenSrc != null && !CancellationTokenSrc.IsCancellationRequested)
            {
                CancellationTokenSrc.Cancel();
            }
        }

        protected virtual Task CloseAsync()
            => ForceCloseAsync();

        protected virtual IEnumerable<IObservable<Exception>> SetupErrorHandling()
            => new[] { ThrownExceptions };

        private void SetupErrorHandling(IEnumerable<IObservable<Exception>> exceptions)
        {
            // During a burst of errors, Throttle passes only the last one, after 250 ms without a
            // new error, on the main thread scheduler. Logging comes after the throttle, so errors
            // dropped by it are neither logged nor shown.
            exceptions
                .Merge()
                .Throttle(TimeSpan.FromMilliseconds(250), RxApp.MainThreadScheduler)
                .Do(err => logger.Error(err, "Outer Error Handling"))
                .Subscribe(ex =>
                {
                    // The service is resolved on each error, and the null-conditional call skips
                    // the toast if none is returned.
                    BaseCompositionRoot
                        .Container
                        .Resolve<IDialogsService>()
                        ?.Toast(ex.Message);
                })
                .DisposeWith(SubscriptionDisposables);
        }
        
        private async Task SafeInitializeAsync()
        {
            try
            {
                // Exceptions from InitializeAsync are logged and not rethrown, so awaiting
                // InitializeTask never faults because of them.
                await InitializeAsync().ConfigureAwait(false);
            }
            catch (Exception err)
            {
                logger.Error(err);
            }
        }

        #endregion
    }

    /// <summary>
    /// Adds a Prepare overload that takes a typed navigation parameter.
    /// </summary>
    public abstract class BasePageViewModel<TParameter> : BasePageViewModel,
        IBasePageViewModel<TParameter> where TParameter : class, INavigationParameter
    {
        protected BasePageViewModel()
        {
        }

        #region Base methods

        public abstract void Prepare(TParameter parameter);

        #endregion
    }

    public abstract class BasePageViewModelResult<TResult> : BasePageViewModel,
        IBasePageViewModelResult<TResult>
        where TResult : class, INavigationResult
    {
        public TResult Result { get; protected set; }
        public TaskCompletionSource<INavigationResult> CloseCompletionSource { get; set; }

        /// <summary>
        /// Result always takes the latest value, but the completion source keeps the first one, and
        /// nothing is completed while CloseCompletionSource is null.
        /// </summary>
        protected void SetResult(TResult result)
        {
            Result = result;
            CloseCompletionSource?.TrySetResult(result);
        }
    }

    /// <summary>
    /// Combines a typed navigation parameter with the result support of BasePageViewModelResult.
    /// </summary>
    public abstract class BasePageViewModel<TParameter, TResult> : BasePageViewModelResult<TResult>,
        IBasePageViewModel<TParameter, TResult>
        where TParameter : class, INavigationParameter
        where TResult : class, INavigationResult
    {
        #region Constructors

        protected BasePageViewModel()
        {
        }

        #endregion

        #region Base methods

        public abstract void Prepare(TParameter parameter);

        #endregion
    }
}
