/*
 * Base view models for overlays: each runs a one-time initialization when first activated and
 * exposes a flag that stays true until that run completes. Hiding goes through a command supplied
 * from outside. Hide, HideAsync and HideWith all use HideCommand, which stays null until
 * SetHideCommand assigns it. The generic subclass adds a result that callers await through a task
 * completion source, and disposal completes it if nothing did earlier.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Base
{
    public abstract class BaseOverlayVm : BaseOnboardingViewModel, IActivatableViewModel
    {
        public ViewModelActivator Activator { get; } = new ViewModelActivator();

        protected BaseOverlayVm()
        {
            InitializeCommand = this.CreateCommandFromTask(InitializeAsync);
            // Take(1) makes only the first activation start initialization; later activations do
            // not run it again.
            Activator
                .Activated
                .Take(1)
                .InvokeCommand(InitializeCommand)
                .DisposeWith(SubscriptionDisposables);

            // The flag starts true through StartWith and turns false on the first completed
            // execution; Take(1) then ends the stream, so it stays false.
            InitializeCommand
                .Take(1)
                .Select(_ => false)
                .StartWith(true)
                .ToPropertyEx(this, vm => vm.InitializationIsNotFinished)
                .DisposeWith(SubscriptionDisposables);
        }

        [Reactive]
        public ReactiveCommand<Unit, Unit> HideCommand { get; private set; }

        private ReactiveCommand<Unit, Unit> InitializeCommand { get; }

        [ObservableAsProperty]
        public bool InitializationIsNotFinished { get; }

        public IDisposable HideWith(params IObservable<Unit>[] source)
        {
            return Observable.Merge(source).InvokeCommand(HideCommand);
        }

        public virtual void SetHideCommand(ReactiveCommand<Unit, Unit> command)
        {
            HideCommand = command;
            // Each emission of ShowInAppCommunicationCommand also hides the overlay.
            HideWith(ShowInAppCommunicationCommand.ToSignal());
        }

        public virtual async Task HideAsync()
        {
            await HideCommand.Execute();
        }

        public void Hide()
        {
            // Starts a hide without awaiting it; InvokeCommand checks CanExecute first.
            Observable.Return(Unit.Default).InvokeCommand(HideCommand);
        }

        protected virtual Task InitializeAsync()
        {
            return Task.CompletedTask;
        }
    }
    #region Results

    public abstract class BaseOverlayVm<TParam, TResult> : BaseOverlayVm
    {
        #region Calculated properties and fields

        #endregion

        #region Constructors

        protected BaseOverlayVm()
        {
        }

        #endregion

        public abstract void UpdateData(TParam parameter);

        #region Base methods

        /// <summary>
        /// TrySetResult means the first result wins and later results are ignored.
        /// </summary>
        private readonly System.Threading.Tasks.TaskCompletionSource<TResult> _tcs = new();

        protected virtual TResult Result { get; set; }

        /// <summary>
        ///     Получить результат работы диалога
        /// </summary>
        public Task<TResult> GetResult()
        {
            return _tcs.Task;
        }

        protected void SetResult(TResult result)
        {
            _tcs.TrySetResult(result);
        }

        protected override void Dispose(bool isDisposing)
        {
            // Awaiters of GetResult get Result, or the default value if it was never assigned,
            // unless SetResult already completed the task.
            SetResult(Result);
            base.Dispose(isDisposing);
        }
        #endregion
    }
    #endregion
}
