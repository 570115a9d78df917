/*
 * Provides selectable list-item view models whose SelectCommand toggles IsSelected. CanDeselect
 * can lock an item in place once it is selected. The generic variants wrap a keyed item, a named
 * object, or any model with display text and an optional async callback that runs after each
 * select. Only the parameterless constructor adds a subscription that re-raises IsEnable while the
 * item is selected.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Models;
using Galralio.Core.ViewModels.Base.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Common
{
    public abstract class SelectableItemVm : BaseItemViewModel, ISelectableItemVm
    {
        protected SelectableItemVm()
            : this(canDeselect: true)
        {
            // Changes to CanDeselect or IsSelected pass through ThrottleMs(50), and IsEnable is
            // re-raised only while IsSelected is true. The subclasses here all call the
            // canDeselect constructor, so none of them gets this subscription.
            this.WhenAnyValue(a => a.CanDeselect, a => a.IsSelected)
                .ThrottleMs(50)
                .Where(_ => IsSelected)
                .Subscribe(_ => this.RaisePropertyChanged(nameof(IsEnable)))
                .DisposeWith(SubscriptionDisposables);
        }

        public SelectableItemVm(bool canDeselect)
        {
            IsEnable = true;
            CanDeselect = canDeselect;
            SelectCommand = this.CreateCommandFromTask(SelectAsync);
        }

        [Reactive]
        public bool CanDeselect { get; set; }

        [Reactive]
        public bool IsEnable { get; set; }
        public virtual string DisplayName { get; }

        [Reactive]
        public bool IsSelected { get; set; }

        public ReactiveCommand<System.Reactive.Unit, ISelectableItemVm> SelectCommand { get; }

        protected virtual Task<ISelectableItemVm> SelectAsync()
        {
            // A selected item whose CanDeselect is false stays selected. It is still returned, so
            // the command emits either way.
            if (!CanDeselect && IsSelected) return Task.FromResult<ISelectableItemVm>(this);
            IsSelected = !IsSelected;
            return Task.FromResult<ISelectableItemVm>(this);
        }
    }

    public class SelectableItemVm<TItem, TKey> : SelectableItemVm where TItem : IBaseItem<TKey>
    {
        public SelectableItemVm(TItem item, bool canDeselect = true, bool isSelected = false)
            : base(canDeselect)
        {
            Item = item;
            IsSelected = isSelected;
        }

        public TItem Item { get; }

        /// <summary>
        /// Reads through to the wrapped item on every access.
        /// </summary>
        public override string DisplayName => Item.Name;

        public TKey Id => Item.Id;
    }

    public class SelectableNamedItemVm : SelectableItemVm
    {
        public SelectableNamedItemVm(INamedObject item, int sortIndex = default)
            : base(canDeselect: true)
        {
            Item = item;
            SortIndex = sortIndex;
        }

        public INamedObject Item { get; }
        public int SortIndex { get; }

        public override string DisplayName => Item.Name;
    }

    public class SelectableItemVm<TModel> : SelectableItemVm
    {
        /// <summary>
        /// Set to null on dispose.
        /// </summary>
        private System.Func<SelectableItemVm<TModel>, Task> _func;

        public SelectableItemVm(TModel item, string text = default, System.Func<SelectableItemVm<TModel>, Task> func = default,
            bool canDeselect = true) : base(canDeselect)
        {
            _func = func;
            DisplayName = text;
            Item = item;
        }

        public TModel Item { get; }
        public override string DisplayName { get; }

        protected override async Task<ISelectableItemVm> SelectAsync()
        {
            var item = await base.SelectAsync();
            // Runs after the base toggle, so the callback sees the updated IsSelected. It also
            // runs when the toggle was refused because deselecting is locked.
            await _func.InvokeSafe(this);
            return item;
        }

        protected override void Dispose(bool isDisposing)
        {
            // Drops the callback so the item no longer holds the state captured by it.
            _func = null;
            base.Dispose(isDisposing);
        }
    }
}
