/*
 * Lets the user tick body colors from the dictionary and returns the ticked color ids. Prepare
 * stores the incoming ids, LoadItemsAsync builds one item per dictionary color and marks those ids
 * as selected, and ApplyAsync collects the ticked ids, sets the result and closes the page. Clear
 * unticks every item, and SelectAll toggles between ticking and unticking all of them.
 */
using Galralio.Core.Common.Reactive;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Search.Items;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;

namespace Galralio.Core.ViewModels.Search.Filter
{
	public class SelectBodyColorPageViewModel : BaseItemsPageViewModel<BodyColorItemViewModel, NavigationParameter<int[]>, NavigationResult<int[]>>
	{
		private readonly IDictionaryManager _dictionaryManager;
		/// <summary>
		/// Toggle state for SelectAll only; ticking items by hand does not change it.
		/// </summary>
		private bool _isAllSelected;
		private int[] _selectedColors;

		public SelectBodyColorPageViewModel(IDictionaryManager dictionaryManager)
		{
			_dictionaryManager = dictionaryManager;
			ApplyCommand = DebounceReactiveCommand.CreateFromTask(ApplyAsync);
			ClearCommand = this.CreateCommandFromAction(Clear);
			SelectAllCommand = this.CreateCommandFromAction(SelectAll);
		}

		public ICommand SelectAllCommand { get; }
		public ICommand ApplyCommand { get; }
		public ICommand ClearCommand { get; }

		public override void Prepare(NavigationParameter<int[]> parameter)
		{
			_selectedColors = parameter.Data.VerifyToArray();
		}

		protected override Task<IEnumerable<BodyColorItemViewModel>> LoadItemsAsync(bool forceUpdate)
		{
			// If the dictionary has no data, the sequence is null; forceUpdate is not used.
			var items = _dictionaryManager.BodyColors.Data?
					.Select(item =>
						new BodyColorItemViewModel(item)
						{
							IsSelected = _selectedColors?.Contains(item.Id) == true
						});
			return Task.FromResult(items);
		}

		private Task ApplyAsync()
		{
			// Ids are returned in the order of Items, not in the order they were ticked.
			var selectedIds = this.Items.Where(item => item.IsSelected).Select(item => item.Item.Id).VerifyToArray();
			SetResult(new NavigationResult<int[]>(selectedIds));
			return CloseCommand.ExecuteAsync();
		}

		private void Clear()
		{
			Items.InvokeForEach(item => item.IsSelected = false);
		}

		private void SelectAll()
		{
			// The first call ticks every item, the second unticks every item, and so on.
			_isAllSelected = !_isAllSelected;
			Items.InvokeForEach(item => item.IsSelected = _isAllSelected);
		}
	}
}
