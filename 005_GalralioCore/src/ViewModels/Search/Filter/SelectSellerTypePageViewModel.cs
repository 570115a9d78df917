/*
 * Builds the seller-type choice list from the dictionary's seller types, keeping only ids 1, 4 and
 * 2 in that order, each preselected when its id came in the navigation parameter. Prepare has to
 * run before the items load, because it supplies the preselected ids, the seller-type filter and
 * its actions model. When that actions model is present, every selection change is pushed into the
 * filter at once. Otherwise the choice only leaves the page when it is applied. Applying returns
 * the selected ids as the navigation result, writes them to the filter with notification and
 * closes the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using DynamicData;
using DynamicData.Binding;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Reactive;
using Galralio.Core.Common.Utils;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Common.Filters;
using Galralio.Core.ViewModels.Search.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Search.Filter;

public class SelectSellerTypePageViewModel : BaseItemsPageViewModel<SellerTypeItemViewModel, SelectSellerTypePageViewModelNavigationParameter, NavigationResult<int[]>>
{
	private const int SellerId = 1;
	private const int ProfSellerId = 4;
	private readonly IDictionaryManager _dictionaryManager;
	private readonly ISettingsService _settingsService;
	/// <summary>
	/// Ids passed in through Prepare; they are only read when items are created, to decide which
	/// start selected.
	/// </summary>
	private int[] _selectedItems;
	private SellerTypeFilterViewModel _sellerTypeFilterViewModel;
	/// <summary>
	/// Snapshot of the seller-type filter taken in Prepare through FillTo, handed back to
	/// FillFromAsync after each live selection change.
	/// </summary>
	private readonly FilterModelDto _initialFilter = new FilterModelDto();

	public ICommand SelectAllCommand { get; }

	public ICommand ApplyCommand { get; }

	public ICommand ClearCommand { get; }

	public bool IsMarketFilter { get; private set; }

	[Reactive]
	public string ApplyText { get; private set; }

	[Reactive]
	public FilterActionsViewModel FilterActionsViewModel { get; private set; }

	public SelectSellerTypePageViewModel(IDictionaryManager dictionaryManager, ISettingsService settingsService, IAuthorizationService authorizationService)
	{
		_dictionaryManager = dictionaryManager;
		_settingsService = settingsService;
		ApplyCommand = DebounceReactiveCommand.CreateFromTask(ApplyAsync);
		ClearCommand = this.CreateCommandFromAction(Clear);
		SelectAllCommand = this.CreateCommandFromAction(SelectAll);
		// Started without awaiting so the constructor doesn't block; its result isn't read here.
		authorizationService.CheckAuthAsync().FireAndForget();
		// After any item's SelectCommand fires on the free plan, reseller (4) is forced to match
		// private (1). Nothing is synced if the dictionary lacks either of the two ids.
		Items.ToObservableChangeSet().MergeMany((SellerTypeItemViewModel a) => a.SelectCommand).Subscribe(delegate(ISelectableItemVm a)
		{
			UserInfoModelDto userInfo = _settingsService.UserInfo;
			if (userInfo != null && userInfo.IsFreeTariff)
			{
				SellerTypeItemViewModel profSellerItem = Items.FirstOrDefault((SellerTypeItemViewModel seller) => seller.Item.Id == 4);
				SellerTypeItemViewModel privateSellerItem = Items.FirstOrDefault((SellerTypeItemViewModel seller) => seller.Item.Id == 1);
				if (profSellerItem != null && privateSellerItem != null)
				{
					profSellerItem.IsSelected = privateSellerItem.IsSelected;
				}
			}
		}).DisposeWith(SubscriptionDisposables);
	}

	public override void Prepare(SelectSellerTypePageViewModelNavigationParameter parameter)
	{
		// Must run before LoadItemsAsync: CreateItem reads these ids, and if they are still null
		// no item starts selected.
		_selectedItems = parameter.SelectedItems.VerifyToArray();
		IsMarketFilter = parameter.IsMarketFilter;
		_sellerTypeFilterViewModel = parameter.SellerTypeFilter;
		FilterActionsViewModel = parameter.SellerTypeFilter?.FilterActionsViewModel;
		// The label depends only on whether an actions model came with the filter, giving one text
		// for the live-filter case and another for plain apply.
		ApplyText = ((FilterActionsViewModel != null) ? "Показать" : "Применить");
		_sellerTypeFilterViewModel?.FillTo(_initialFilter);
	}

	protected override Task<IEnumerable<SellerTypeItemViewModel>> LoadItemsAsync(bool forceUpdate)
	{
		IEnumerable<SellerTypeItemViewModel> enumerable = GetSellerTypeItems();
		// Materialized once so that the subscriptions below and the returned items are the same
		// instances; enumerating the iterator again would create fresh view models.
		SellerTypeItemViewModel[] array = ((enumerable != null) ? enumerable.ToArray() : null);
		SellerTypeItemViewModel[] array2 = array;
		foreach (SellerTypeItemViewModel obj in array2)
		{
			// WhenAnyValue also emits the current value when subscribed, so SelectionChanged runs
			// once per item during loading as well as on every later toggle.
			obj.WhenAnyValue((SellerTypeItemViewModel a) => a.IsSelected).Subscribe(SelectionChanged)
				.DisposeWith(SubscriptionDisposables);
		}
		return Task.FromResult((IEnumerable<SellerTypeItemViewModel>)array);
	}

	private void SelectionChanged(bool a)
	{
		// Without an actions model the page works in apply-only mode, and selections are collected
		// only by ApplyAsync.
		if (FilterActionsViewModel == null)
		{
			return;
		}
		// The filter gets the new ids before the changed callback fires, so the callback sees the
		// current selection; FillFromAsync with the Prepare snapshot then runs unawaited.
		_sellerTypeFilterViewModel?.SetSelectedItems(GetSelectedIds());
		FilterActionsViewModel?.ShowActionViewModel?.OnFilterChangedCallbackCommand?.InvokeCommand();
		_sellerTypeFilterViewModel?.FillFromAsync(_initialFilter).FireAndForget();
	}

	private Task ApplyAsync()
	{
		int[] selectedIds = GetSelectedIds();
		// The result is set before the page closes, so the caller receives these ids even when no
		// filter object was passed.
		SetResult(new NavigationResult<int[]>(selectedIds));
		_sellerTypeFilterViewModel?.SetSelectedItems(selectedIds, needToNotify: true);
		// The analytics event and the show command are sent only in live-filter mode.
		if (FilterActionsViewModel != null)
		{
			ClickstreamProvider.Instance.Send(new LorvitraFilterShowV0(selectedIds, "seller_type"));
			FilterActionsViewModel.ShowActionViewModel?.ShowCommand?.InvokeCommand();
		}
		return CloseCommand.ExecuteAsync();
	}

	private int[] GetSelectedIds()
	{
		// Null items are skipped, and the ids come out in list order, e.g. 1, 4, 2 when all three
		// are selected.
		return (from item in Items
			where item?.IsSelected ?? false
			select item.Item.Id).VerifyToArray();
	}

	private void Clear()
	{
		Items.InvokeForEach(delegate(SellerTypeItemViewModel item)
		{
			if (item != null)
			{
				item.IsSelected = false;
			}
		});
	}

	private void SelectAll()
	{
		// Toggles as a group: with 2 of 3 selected, isAllSelected is false and all become
		// selected; with all 3 selected, all are cleared. On an empty list nothing changes.
		bool isAllSelected = Items.Where((SellerTypeItemViewModel a) => a != null).All((SellerTypeItemViewModel a) => a.IsSelected);
		Items.InvokeForEach(delegate(SellerTypeItemViewModel item)
		{
			if (item != null)
			{
				item.IsSelected = !isAllSelected;
			}
		});
	}

	private IEnumerable<SellerTypeItemViewModel> GetSellerTypeItems()
	{
		IEnumerable<SellerTypeItemViewModel> selectableItems = CreateSelectableItems();
		// Each of the three lookups enumerates CreateSelectableItems anew, creating view models
		// for the whole dictionary; only the matching one is kept and yielded.
		SellerTypeItemViewModel sellerItem = selectableItems.Select((SellerTypeItemViewModel item) => item).FirstOrDefault((SellerTypeItemViewModel item) => item.Item.Id == 1);
		if (sellerItem != null)
		{
			sellerItem.Description = "Скорее всего, продаёт своё авто и\u00a0не\u00a0занимается перепродажей";
			sellerItem.Source = "ic_person";
			yield return sellerItem;
		}
		SellerTypeItemViewModel sellerProfItem = selectableItems.Select((SellerTypeItemViewModel item) => item).FirstOrDefault((SellerTypeItemViewModel item) => item.Item.Id == 4);
		if (sellerProfItem != null)
		{
			// On the free tariff the reseller entry is shown but disabled; the constructor's sync
			// keeps its selection equal to the private entry.
			if (ConstUtils.IsFreeTariff(_settingsService))
			{
				sellerProfItem.IsEnable = false;
				sellerProfItem.IsItemEnable = false;
			}
			sellerProfItem.Description = "Вероятно, перепродаёт авто — определяем по\u00a0активности на\u00a0сервисах объявлений";
			sellerProfItem.Source = "ic_profseller";
			yield return sellerProfItem;
		}
		// Seller types with ids other than 1, 4 and 2 are never yielded, so they can't be shown or
		// selected.
		SellerTypeItemViewModel sellerCompanyItem = selectableItems.Select((SellerTypeItemViewModel item) => item).FirstOrDefault((SellerTypeItemViewModel item) => item.Item.Id == 2);
		if (sellerCompanyItem != null)
		{
			sellerCompanyItem.Description = "Дилерские центры и автосалоны";
			sellerCompanyItem.Source = "ic_showroom";
			yield return sellerCompanyItem;
		}
	}

	private IEnumerable<SellerTypeItemViewModel> CreateSelectableItems()
	{
		return _dictionaryManager.SellerTypes.Data.VerifyToArray().Select(CreateItem);
	}

	private SellerTypeItemViewModel CreateItem(Models.Dto.Client.ConstantModelDto constantModelDto)
	{
		// An item starts selected only if its id was among the ids given to Prepare; with no ids,
		// nothing is preselected.
		SellerTypeItemViewModel sellerTypeItemViewModel = new SellerTypeItemViewModel(constantModelDto, constantModelDto.Name)
		{
			IsSelected = _selectedItems?.Contains(constantModelDto.Id) ?? false
		};
		return sellerTypeItemViewModel;
	}
}
