/*
 * Runs the engine type filter as a multi-select list, using the ConstantModelDto array that the
 * dictionary manager holds under Engines. It moves the selected ids to and from
 * FilterModelDto.EngineList. Update keeps only the selected ids that the filter dictionary allows
 * and passes the allowed ids along with the items.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Dto.Search;

namespace Galralio.Core.ViewModels.Common.Filters
{
	public class EngineTypeFilterViewModel : ConstantModelItemsFilterItemViewModel, IFilterViewModel, IFilterWithDictionary
	{
		private readonly IDictionaryManager _dictionaryManager;
		
		public EngineTypeFilterViewModel(
			IDictionaryManager dictionaryManager
			, string title
			, string placeholder = null
			, Func<Task> tap = null
			, IObservable<bool> canExecute = null
			)
			: base(title, placeholder, tap, canExecute)
		{
			_dictionaryManager = dictionaryManager;

			// Data of any other shape leaves the filter without items.
			if (_dictionaryManager.Engines.Data is ConstantModelDto[] array)
				SetItems(array);
		}

		public Task FillFromAsync(FilterModelDto filterModel, CancellationToken cancellationToken = default)
		{
			if (filterModel == null)
				return Task.CompletedTask;

			SetSelectedItems(filterModel.EngineList, false, false);

			return Task.CompletedTask;
		}

		public void FillTo(FilterModelDto filterModel)
		{
			if (filterModel == null)
				return;

			filterModel.EngineList = SelectedItems.VerifyToIdsArray();
		}

		public bool IsFilterTheSame(FilterModelDto filterModel)
		{
			if (filterModel == null)
				return false;

			return filterModel.EngineList.Compare(SelectedItems.VerifyToIdsArray());
		}

		public void Update(FilterDictionaryModelDto filterDictionary, FilterModelDto filterModel)
		{
			if (filterDictionary == null)
				return;

			if (filterModel == null)
				return;

			// Without the engine array there is nothing to narrow against, so the update is
			// skipped.
			if (_dictionaryManager.Engines.Data is not ConstantModelDto[] array)
				return;

			// Example: EngineList [1, 4] with dictionary Engines [4, 5] gives [4]. If the
			// dictionary has no engine list, the ids are intersected with every known engine id,
			// so unknown ids are dropped.
			var marksIds = filterModel.EngineList.VerifyToArray().Intersect(
				(filterDictionary.Engines ?? array.VerifyToIdsArray())
				.VerifyToArray()
			).VerifyToArray();

			// The dictionary's Engines list goes through unchanged as the available set, even when
			// it is null.
			UpdateConstantModelItemsWithAvailableItems(marksIds, array, filterDictionary.Engines);
		}
	}
}
