/*
 * A generic list filter: Items is set through SetItems, the selection is chosen by predicates, and
 * each change to SelectedItems is forwarded to the virtual OnSelectedItemsChanged hook subscribed
 * in the constructor. Both selection overloads end by notifying and either validating or forcing
 * IsValid to true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using Galralio.Core.Extensions;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Common.Filters
{
	public class ItemsFilterItemViewModel<TItemViewModel> : BaseFilterItemViewModel
	{
		public ItemsFilterItemViewModel(string title, string placeholder = null, Func<System.Threading.Tasks.Task> tap = null, IObservable<bool> canExecute = null)
			: base(title, placeholder, tap, canExecute)
		{
			this
				.WhenAnyValue(vm => vm.SelectedItems)
				.Subscribe(OnSelectedItemsChanged)
				.DisposeWith(SubscriptionDisposables);
		}

		public IEnumerable<TItemViewModel> Items { get; private set; }

		[Reactive]
		public IEnumerable<TItemViewModel> SelectedItems { get; set; }

		public bool IsOnlyOneCanBeSelected { get; set; }

		public bool HideWhenItemsIsNullOrEmpty { get; set; }

		public void SetItems(IEnumerable<TItemViewModel> items)
		{
			Items = items.VerifyToArray();

			// Availability follows the item list only when HideWhenItemsIsNullOrEmpty is set;
			// otherwise IsAvailable is left untouched.
			if(HideWhenItemsIsNullOrEmpty)
				IsAvailable = Items.IsNotNullOrEmpty();
		}

		public virtual void SetSelectedItems(IEnumerable<int> ids, Func<TItemViewModel, IEnumerable<int>, bool> func, bool needToNotify, bool needValidate)
		{
			try
			{
				// Empty ids or an empty item list clear the selection to null, and the finally
				// block still runs.
				if (ids.IsNullOrEmpty() || Items.IsNullOrEmpty())
				{
					SelectedItems = null;
					return;
				}

				// Each item is tested against the full id set by func; a null func selects
				// nothing.
				SelectedItems = Items.Where(item => func?.Invoke(item, ids) ?? false).ToArray();
			}
			finally
			{
				if (needToNotify)
					NotifySomethingChanged();

				if (needValidate)
					ValidateIfNeeded();
				else
					IsValid = true;
			}
		}

		public void SetSelectedItems(Func<TItemViewModel, bool> func, bool needToNotify, bool needValidate = false)
		{
			try
			{
				SelectedItems = Items.Where(item => func?.Invoke(item) ?? false).ToArray();
			}
			finally
			{
				if (needToNotify)
					NotifySomethingChanged();

				if (needValidate)
					ValidateIfNeeded();
				else
					IsValid = true;
			}
		}

		protected virtual void OnSelectedItemsChanged(IEnumerable<TItemViewModel> items)
		{

		}

		protected override void Clear()
		{
			// Passing null ids clears the selection and notifies listeners without validating.
			SetSelectedItems(null, null, true, false);
		}

		protected override bool CheckIsValid()
		{
			// The filter is valid only when at least one item is selected.
			return SelectedItems.IsNotNullOrEmpty();
		}
	}
}
