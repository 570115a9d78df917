/*
 * Keeps the favorite-status filter: a chosen set of status ids is stored in a FavoriteFilterDto, a
 * reactive flag tells whether any are chosen, and NeedUpdate fires whenever the new ids differ
 * from the previous ones. The constructor runs UpdateSelectedStatuses on the DTO's own statuses to
 * set the flag; nothing can be subscribed yet, so any signal then is lost.
 */
using DynamicData;
using ReactiveUI.Fody.Helpers;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Favorite;
using Galralio.Core.ViewModels.Base;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Subjects;

namespace Galralio.Core.ViewModels.Favorite;

public class FavoriteFilterViewModel : BaseViewModel
{
	private readonly IDictionaryManager _dictionaryManager;
	private readonly Subject<Unit> _needUpdateSubject;

	public FavoriteFilterViewModel(IDictionaryManager dictionaryManager)
	{
		_needUpdateSubject = new Subject<Unit>();
		NeedUpdate = _needUpdateSubject;
		_dictionaryManager = dictionaryManager;
		GetModel = new FavoriteFilterDto();
		UpdateSelectedStatuses(SelectedStatusesIds);
	}

	public IObservable<Unit> NeedUpdate { get; }

	[Reactive]
	public bool HasSelectedStatuses { get; set; }

	public int[] SelectedStatusesIds => GetModel.Statuses;

	public FavoriteFilterDto GetModel { get; }

	public void UpdateSelectedStatuses(IEnumerable<int> selectedIds)
	{
		bool hasSelectedStatuses = selectedIds.NotNullAndAny();
		// A null input stays null here, so the model's Statuses becomes null rather than an empty
		// array.
		var selectedIdsArray = selectedIds?.ToArray();

		// The old ids are taken before the overwrite so the comparison below sees the previous
		// selection.
		var previousIds = GetModel.Statuses;
		GetModel.Statuses = selectedIdsArray;
		HasSelectedStatuses = hasSelectedStatuses;

		if (!selectedIdsArray.Compare(previousIds))
		{
			_needUpdateSubject.OnNext(Unit.Default);
		}
	}

	public ConstantModelDto[] GetFavoriteItems()
	{
		return _dictionaryManager.FavoriteStatuses.Data;
	}
}
