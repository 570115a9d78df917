/*
 * Shows external ad sources as an expandable list in two groups. Sources whose ids appear in the
 * market advert sources dictionary go under an always-expanded notice-board header, and every
 * other source goes under a dealer-website header, which is created only when at least one such
 * source exists. Prepare stores the preselected ids, InitializeAsync builds both groups from them,
 * and applying returns the ids of the selected leaf items before closing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Common;
using Galralio.Core.Common.Reactive;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Controls.ExpandedCollectionView;

namespace Galralio.Core.ViewModels.Search.Filter;

public class SelectSourcesPageViewModel : BasePageViewModel<NavigationParameter<int[]>, NavigationResult<int[]>>
{
	private readonly IDictionaryManager _dictionaryManager;

	/// <summary>
	/// Ids that count as notice boards; any external source outside this set is treated as a dealer
	/// website.
	/// </summary>
	private readonly int[] _noticeBoards;

	private HeaderExpandableSelectableItemVm _dealerWebsitesHeader;

	private HeaderExpandableSelectableItemVm _noticeBoardHeader;

	/// <summary>
	/// Dereferenced without a null check when items are built, so Prepare must run before
	/// InitializeAsync.
	/// </summary>
	private int[] _selectedItems;

	public ICommand SelectAllCommand { get; }

	public ICommand ApplyCommand { get; }

	public ICommand ClearCommand { get; }

	public ExpandedCollectionViewViewModel ExpandedCollectionViewViewModel { get; }

	public SelectSourcesPageViewModel(IDictionaryManager dictionaryManager)
	{
		_dictionaryManager = dictionaryManager;
		_noticeBoards = ConstantsDictionaries.MarketAdvertSourcesDictionary.Select((Models.Dto.Client.ConstantModelDto item) => item.Id).VerifyToArray();
		ExpandedCollectionViewViewModel = new ExpandedCollectionViewViewModel();
		ApplyCommand = DebounceReactiveCommand.CreateFromTask(ApplyAsync);
		ClearCommand = this.CreateCommandFromAction(Clear);
		SelectAllCommand = this.CreateCommandFromAction(SelectAll);
	}

	public override void Prepare(NavigationParameter<int[]> parameter)
	{
		_selectedItems = parameter.Data.VerifyToArray();
	}

	private Task ApplyAsync()
	{
		// Only leaf items wrapping a ConstantModelDto are counted, so group headers never add ids
		// to the result.
		int[] selectedIds = (from item in ExpandedCollectionViewViewModel.SelectedItems.Where((IExpandedCollectionViewSelectableItemVm item) => item is ExpandedSelectableItemVm<Models.Dto.Client.ConstantModelDto>).Cast<ExpandedSelectableItemVm<Models.Dto.Client.ConstantModelDto>>()
			select item.Model.Id).VerifyToArray();
		SetResult(new NavigationResult<int[]>(selectedIds));
		return CloseCommand.ExecuteAsync();
	}

	private void Clear()
	{
		ExpandedCollectionViewViewModel.ClearSelection();
	}

	private void SelectAll()
	{
		ExpandedCollectionViewViewModel.ToggleSelection();
	}

	public override async Task InitializeAsync()
	{
		await base.InitializeAsync();
		// The notice-board group is always created and expanded, even when no source matches.
		_noticeBoardHeader = new HeaderExpandableSelectableItemVm("Сервисы объявлений", null)
		{
			IsExpanded = true
		};
		IEnumerable<ExpandedSelectableItemVm<Models.Dto.Client.ConstantModelDto>> items = from model in _dictionaryManager.ExternSources.Data
			where _noticeBoards.Contains(model.Id)
			select new ExpandedSelectableItemVm<Models.Dto.Client.ConstantModelDto>(model.Name, model)
			{
				IsSelected = _selectedItems.Contains(model.Id)
			};
		_noticeBoardHeader.SetItems(items);
		FillDealers();
		// The dealer header stays null when FillDealers returns early, and then only the
		// notice-board group is shown.
		HeaderExpandableSelectableItemVm[] headers = ((_dealerWebsitesHeader == null) ? new HeaderExpandableSelectableItemVm[1] { _noticeBoardHeader } : new HeaderExpandableSelectableItemVm[2] { _noticeBoardHeader, _dealerWebsitesHeader });
		await ExpandedCollectionViewViewModel.SetItemsAsync(headers);
	}

	private void FillDealers()
	{
		Models.Dto.Client.ConstantModelDto[] data = _dictionaryManager.ExternSources?.Data;
		// A missing or empty source list leaves the dealer group absent.
		if (data.IsNullOrEmptyCollection())
		{
			return;
		}
		IEnumerable<ExpandedSelectableItemVm<Models.Dto.Client.ConstantModelDto>> dealersList = from model in data
			where !_noticeBoards.Contains(model.Id)
			select new ExpandedSelectableItemVm<Models.Dto.Client.ConstantModelDto>(model.Name, model)
			{
				IsSelected = _selectedItems.Contains(model.Id)
			};
		if (dealersList.IsNullOrEmpty())
		{
			return;
		}
		// This checks every source, not just the dealers, so a selected notice board alone also
		// opens the dealer group.
		bool isExpand = data.Any((Models.Dto.Client.ConstantModelDto item2) => _selectedItems.Contains(item2.Id));
		_dealerWebsitesHeader = new HeaderExpandableSelectableItemVm("Дилерские сайты", null)
		{
			IsExpanded = isExpand
		};
		_dealerWebsitesHeader.SetItems(dealersList);
	}
}
