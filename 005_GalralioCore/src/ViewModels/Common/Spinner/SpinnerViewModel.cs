/*
 * Implements a single-choice spinner. Its items cannot be deselected, and each item's select
 * action routes into SelectItemAsync, which sets SelectedItem. A pairwise subscription on
 * SelectedItem clears IsSelected on the previous item and sets it on the new one. The typed
 * subclass builds items from raw values and selects the first one by default.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Common.Spinner
{
    public abstract class SpinnerViewModel : BaseViewModel
    {
        public SpinnerViewModel()
        {
            this.WhenAnyValue(vm => vm.SelectedItem)
                .Buffer(2, 1)
                .Select(b => (from: b[0], to: b[1]))
                .Subscribe(v =>
                {
                    if (v.from != null) v.from.IsSelected = false;
                    if (v.to != null) v.to.IsSelected = true;
                })
                .DisposeWith(SubscriptionDisposables);
        }

        public SelectableItemVm[] Items { get; protected set; }

        [Reactive]
        public SelectableItemVm SelectedItem { get; set; }

        protected virtual Task SelectItemAsync(SelectableItemVm itemViewModel)
        {
            SelectedItem = itemViewModel;
            return Task.CompletedTask;
        }
    }

    public class SpinnerControlViewModel<TItem> : SpinnerViewModel
    {
        public new SelectableItemVm<TItem>[] Items
        {
            // The whole array is cast, which works because SetItems stores a
            // SelectableItemVm<TItem>[].
            get => (SelectableItemVm<TItem>[])base.Items;
            set => base.Items = value;
        }

        public new SelectableItemVm<TItem> SelectedItem
        {
            get => (SelectableItemVm<TItem>)base.SelectedItem;
            set => base.SelectedItem = value;
        }

        public void SetItems(TItem[] items, System.Func<TItem, string> func = default)
        {
            if (items == null) throw new System.ArgumentNullException(nameof(items));
            if (func == null)
            {
                // The default label is ToString, or "-" for a null item.
                func = item => item?.ToString() ?? "-";
            }
            // With canDeselect false, tapping the selected item leaves it selected.
            // SelectItemAsync is the item's callback, so a tap makes that item the SelectedItem.
            Items = items.Select(item => new SelectableItemVm<TItem>(item, text: func(item), SelectItemAsync, canDeselect: false))
                .ToArray();

            // Empty input leaves SelectedItem null.
            SelectedItem = Items.FirstOrDefault();
        }

        /// <summary>
        /// Задать выбранный элемент функцией
        /// </summary>
        /// <param name="selectionFunc">Функция выбора</param>
        public void SetSelectedItem(System.Func<TItem, bool> selectionFunc)
            => SelectedItem = Items.FirstOrDefault(item => selectionFunc(item.Item)) ?? Items.FirstOrDefault();
    }
}
