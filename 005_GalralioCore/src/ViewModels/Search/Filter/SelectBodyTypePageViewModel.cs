/*
 * Lets the user pick body types from the dictionary, either several or exactly one, and returns
 * the chosen ids. Prepare stores the incoming selected ids and the available ids, along with the
 * display flags. In single-select mode, it also subscribes to every item's SelectCommand.
 * LoadItemsAsync shows only the available body types and marks the selected ones. ApplyAsync
 * returns the ticked ids and closes the page, Clear unticks all items, and SelectAll toggles all
 * of them.
 */
using Galralio.Core.Common.Reactive;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Search.Items;
using DynamicData;
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;

namespace Galralio.Core.ViewModels.Search.Filter
{
	public class SelectBodyTypePageViewModel : BaseItemsPageViewModel<BodyTypeItemViewModel, SelectBodyTypePageViewModelNavigationParameter, NavigationResult<int[]>>
	{
		private readonly IDictionaryManager _dictionaryManager;
		/// <summary>
		/// Allowed body type ids; when null, LoadItemsAsync shows every body type.
		/// </summary>
		private int[] _availableItems;
		private bool _isAllSelected;
		private int[] _selectedBody;

		public SelectBodyTypePageViewModel(IDictionaryManager dictionaryManager)
		{
			_dictionaryManager = dictionaryManager;
			ApplyCommand = DebounceReactiveCommand.CreateFromTask(ApplyAsync);
			ClearCommand = this.CreateCommandFromAction(Clear);
			SelectAllCommand = this.CreateCommandFromAction(SelectAll);
		}

		public ICommand SelectAllCommand { get; }
		public ICommand ApplyCommand { get; }
		public ICommand ClearCommand { get; }

		public bool IsSingleSelect { get; private set; }

		[Reactive]
		public bool UseNewCheckBoxes { get; private set; }

		public override void Prepare(SelectBodyTypePageViewModelNavigationParameter parameter)
		{
			_selectedBody = parameter.SelectedItems.VerifyToArray();
			_availableItems = parameter.AvailableItems.VerifyToArray();
			IsSingleSelect = parameter.IsSingleSelect;
			UseNewCheckBoxes = parameter.UseNewCheckBoxes;
			// Set up in Prepare so that it follows IsSingleSelect; in multi-select mode, items
			// toggle on their own.
			if (IsSingleSelect)
			{
				Items.ToObservableChangeSet()
					.MergeMany(a => a.SelectCommand)
					.Subscribe(a =>
					{
						// Tapping item B selects B and clears A and C, so at most one item stays
						// selected.
						Items.InvokeForEach(b => b.IsSelected = a == b);
					})
					.DisposeWith(SubscriptionDisposables);
			}
		}

		protected override Task<IEnumerable<BodyTypeItemViewModel>> LoadItemsAsync(bool forceUpdate)
		{
			// If the dictionary has no data, the sequence is null; otherwise, items are filtered
			// by the available ids and marked by the selected ids.
			var items = _dictionaryManager.BodyTypes.Data?
					.Where(item => _availableItems == null || _availableItems.Contains(item.Id))
					.Select(item =>
						new BodyTypeItemViewModel(item)
						{
							IsSelected = _selectedBody?.Contains(item.Id) == true
						});
			return Task.FromResult(items);
		}

		private Task ApplyAsync()
		{
			// Ids are returned in the order of Items; in single-select mode, this gives at most
			// one id.
			var selectedIds = Items.Where(item => item.IsSelected).Select(item => item.Item.Id).VerifyToArray();
			SetResult(new NavigationResult<int[]>(selectedIds));
			return CloseCommand.ExecuteAsync();
		}

		private void Clear()
		{
			Items.InvokeForEach(item => item.IsSelected = false);
		}

		private void SelectAll()
		{
			// Toggles independently of manual ticks; in single-select mode, it can still tick
			// every item.
			_isAllSelected = !_isAllSelected;
			Items.InvokeForEach(item => item.IsSelected = _isAllSelected);
		}
	}
}
