/*
 * Implements a single-choice selector over SelectableItemVm rows. The SelectedItem setter stores
 * the choice and, unless a programmatic set raised isInternalSetSelectedItem, calls the action
 * registered through SetActionForCatchChanges. A subscription pairs each selection with the one
 * before it to move the IsSelected flags and update SelectedIndex. The generic subclass builds the
 * rows from typed items, optionally with a leading placeholder row, and each row's tap callback
 * writes SelectedItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DynamicData;
using Galralio.Core.Common.Reactive;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Controls
{
	public abstract class ToggleControlViewModel : BaseViewModel
	{
		protected bool isInternalSetSelectedItem;
		private Action<ToggleControlViewModel> _refreshAction;
		private SelectableItemVm _selectedItem;
		private bool _canDeselectAll;

		public ToggleControlViewModel(string title)
		{
			Title = title;
			ClearCommand = DebounceReactiveCommand.Create(Clear);
            // Buffer(2, 1) emits overlapping (previous, current) pairs. The first pair therefore
            // appears only on the first change after subscription.
            this
                .WhenAnyValue(vm => vm.SelectedItem)
                .Buffer(2, 1)
                .Select(b => (b[0], b[1]))
                .Subscribe(v =>
                           {
                               // Re-setting the same row while deselection is allowed and that row
                               // is already unselected leaves it unselected instead of turning it
                               // back on.
                               if (v.Item1 == v.Item2 && CanDeselectAll && !v.Item2.IsSelected)
                               {
                                   return;
                               }

                               if (v.Item1 != null)
                               {
                                   v.Item1.IsSelected = false;
                               }

                               if (v.Item2 != null)
                               {
                                   v.Item2.IsSelected = true;
                               }

                               SelectedIndex = Items.IndexOf(v.Item2); 
                           })
                .DisposeWith(SubscriptionDisposables);
		}

		public ICommand ClearCommand { get; }

		[Reactive]
		public string Title { get; set; }

		/// <summary>
		/// The setter pushes the value to every current row, so rows assigned afterwards do not
		/// receive it.
		/// </summary>
		public bool CanDeselectAll
		{
			get => _canDeselectAll;
			set
			{
				_canDeselectAll = value;
				if (!Items.IsNullOrEmpty())
				{
					foreach (var item in Items)
					{ 
						item.CanDeselect = value;
					}
				}
			}
		}

		[Reactive]
		public SelectableItemVm[] Items { get; protected set; }

		public SelectableItemVm SelectedItem
		{
			get => _selectedItem;
			set
			{
				// Null never sticks while rows exist: it falls back to the first row. Items must
				// be assigned before this setter runs.
				_selectedItem = value ?? Items.FirstOrDefault();
				this.RaisePropertyChanged(nameof(SelectedItem));
				if (!isInternalSetSelectedItem)
				{
					NotifySomethingChanged(); 
				}

				// The flag is cleared after each set, so it suppresses the callback for exactly
				// one assignment.
				isInternalSetSelectedItem = false;
			}
		}

		[Reactive]
		public int SelectedIndex { get; set; }

		[Reactive]
		public bool IsAvailable { get; set; }

		/// <summary>
		/// Writes the field directly, skipping the first-row fallback and the change callback, so
		/// the selection can truly be null.
		/// </summary>
		public void ResetSelected()
		{
			_selectedItem = null;

			foreach (var item in Items)
			{
				item.IsSelected = false;
			}

			this.RaisePropertyChanged(nameof(SelectedItem));
		}

		public void SetActionForCatchChanges(Action<ToggleControlViewModel> action)
		{
			_refreshAction = action;
		}

		/// <summary>
		/// Goes through the public setter without raising the flag, so clearing counts as a user
		/// change and calls the registered action.
		/// </summary>
		protected virtual void Clear()
		{
			SelectedItem = Items.FirstOrDefault();
		}

		protected void NotifySomethingChanged()
		{
			_refreshAction?.Invoke(this);
		}
	}

	public class ToggleControlViewModel<TItem> : ToggleControlViewModel
	{
		public ToggleControlViewModel(string title)
            : base(title)
		{
		}

		public ToggleControlViewModel(string title = null, 
			IEnumerable<TItem> items = null, 
			TItem defaultItem = default, 
			Func<TItem, string> func = null,
			string defaultItemTitle = null)
            : base(title)
		{
			SetItems(items, defaultItem, func, defaultItemTitle);
		}

		/// <summary>
		/// The cast assumes the base array was created as SelectableItemVm&lt;TItem&gt;[], which
		/// SetItems does.
		/// </summary>
		public new SelectableItemVm<TItem>[] Items
		{
			get => (SelectableItemVm<TItem>[])base.Items;
			set => base.Items = value;
		}

		public new SelectableItemVm<TItem> SelectedItem
		{
			get => (SelectableItemVm<TItem>)base.SelectedItem;
			set => base.SelectedItem = value;
		}

		/// <summary>
		/// Returns the base type so that callers can chain calls on it.
		/// </summary>
		public ToggleControlViewModel SetItems(IEnumerable<TItem> items,
			TItem defaultItem = default, Func<TItem, string> func = null, string defaultValueTitle = null)
		{
			if (items == null)
			{
				throw new NullReferenceException("Items cannot be null");
			}

			func ??= item => item?.ToString();
			
			// When defaultValueTitle is non-null, a placeholder row holding default(TItem) comes
			// first. Its tap callback selects it like any other row.
			IEnumerable<SelectableItemVm<TItem>> NotNullItems()
			{
				if (defaultValueTitle != null)
				{
					yield return new SelectableItemVm<TItem>(default, defaultValueTitle, item =>
					{
						SelectedItem = item;
						return Task.CompletedTask;
					});
				}

				foreach (var item in items)
				{
					yield return new SelectableItemVm<TItem>(item,
                                                            func(item),
                                                            selectableItemVm =>
                                                            {
                                                                SelectedItem = selectableItemVm;
                                                                return Task.CompletedTask;
                                                            });
				}
			}

			// ToArray runs the iterator once, so func is called once for each item here.
			Items = NotNullItems().ToArray();

			isInternalSetSelectedItem = true;
			// Equals(default, default) is true, so when defaultItem is omitted and a placeholder
			// exists, the placeholder becomes selected.
			SelectedItem = Items.FirstOrDefault(item => Equals(item.Item, defaultItem));
			return this;
		}

		public void SetSelectedItem(TItem selectedItem)
		{
			isInternalSetSelectedItem = true;
			SelectedItem = Items.FirstOrDefault(item => Equals(item.Item, selectedItem));
		}
	}
}
