/*
 * Base for a single filter row: it holds the title, placeholder, value text and availability
 * flags, and exposes clear, tap, set-available and after-editing commands that call overridable
 * hooks. Subclasses override Clear, AfterEditingAsync and CheckIsValid, and call
 * NotifySomethingChanged to pass themselves to the callback set through SetActionForCatchChanges.
 * IsValid drives CommonErrorMessage through a subscription made in the constructor.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Galralio.Core.Common.Reactive;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Common.Filters
{
    public class BaseFilterItemViewModel : BaseItemViewModel
    {
        /// <summary>
        /// Optional; TapAsync falls back to a completed task when it is null.
        /// </summary>
        private readonly Func<Task> _tap;
        /// <summary>
        /// May stay null, since NotifySomethingChanged invokes it with a null check.
        /// </summary>
        private Action<BaseFilterItemViewModel> _afterEditAction;

        public ReactiveCommand<Unit, Unit> ClearCommand { get; }
        public ReactiveCommand<Unit, Unit> TapCommand { get; }
        public IReactiveCommand SetAvailableCommand { get; }
        public ReactiveCommand<Unit, Unit> AfterEditingCommand { get; }
        public string Title { get; }

        [Reactive]
        public string? Placeholder { get; protected set; }

        public string? EmptyStateMessage { get; set; }

        [Reactive]
        public string? Description { get; set; }

        [Reactive]
        public virtual string Value { get; set; } = null!;

        [Reactive]
        public bool IsAvailable { get; set; } = true;

        [Reactive]
        public bool IsClearVisible { get; set; } = true;

        public string? AvailableText { get; set; }

        [Reactive]
        public bool IsValid { get; set; } = true;

        public bool IsRequired { get; set; }

        [Reactive]
        public bool IsEnabled { get; set; } = true;

        public string? CommonErrorMessageTemplate { get; set; }

        [Reactive]
        public string? CommonErrorMessage { get; set; }

        public BaseFilterItemViewModel(string? title,
                                       string? placeholder = null,
                                       Func<Task>? tap = null,
                                       IObservable<bool>? canExecute = null)
        {
            _tap = tap;
            Title = title;
            Placeholder = placeholder;

            ClearCommand = DebounceReactiveCommand.Create(Clear);
            TapCommand = DebounceReactiveCommand.CreateFromTask(TapAsync);
            SetAvailableCommand = this.CreateCommandFromAction(SetAvailable, debounceMs: 0);
            AfterEditingCommand = DebounceReactiveCommand.CreateFromTask(AfterEditingAsync);
            // WhenAnyValue also emits the current value on subscribe, so CommonErrorMessage starts
            // out null.
            this.WhenAnyValue(vm => vm.IsValid)
                .Subscribe(isValid =>
                {
                    if (isValid)
                    {
                        CommonErrorMessage = null;
                    }
                    else if (CommonErrorMessageTemplate.IsNotNullOrEmpty())
                    {
                        CommonErrorMessage = CommonErrorMessageTemplate;
                    }
                })
                .DisposeWith(SubscriptionDisposables);
        }

        public void SetActionForCatchChanges(Action<BaseFilterItemViewModel> action)
        {
            _afterEditAction = action;
        }

        /// <summary>
        /// A row that is not required is always marked valid; a required one takes the result of
        /// CheckIsValid and stores it in IsValid.
        /// </summary>
        public bool ValidateIfNeeded()
        {
            if (!IsRequired)
            {
                IsValid = true;
                return IsValid;
            }

            IsValid = CheckIsValid();
            return IsValid;
        }

        /// <summary>
        /// Unlike ValidateIfNeeded, this ignores IsRequired and leaves IsValid and the error
        /// message untouched.
        /// </summary>
        public bool GetIsValid()
        {
            return CheckIsValid();
        }

        protected virtual void Clear()
        { }

        protected virtual Task AfterEditingAsync()
        {
            return Task.CompletedTask;
        }

        protected virtual Task TapAsync()
        {
            return _tap?.Invoke() ?? Task.CompletedTask;
        }

        protected void NotifySomethingChanged()
        {
            _afterEditAction?.Invoke(this);
        }

        /// <summary>
        /// Default hook: every row counts as valid unless a subclass overrides it.
        /// </summary>
        protected virtual bool CheckIsValid()
        {
            return true;
        }

        private void SetAvailable()
        {
            IsAvailable = true;
        }
    }
}
