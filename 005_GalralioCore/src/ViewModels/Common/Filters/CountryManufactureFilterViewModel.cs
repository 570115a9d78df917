/*
 * Runs the country-of-manufacture filter as a multi-select list. The items come from the
 * dictionary manager's CountryManufacture data, and only when that data is a ConstantModelDto
 * array. The selected ids are read from and written to FilterModelDto.MarkTypeList, and
 * IsFilterTheSame compares those ids.
 */
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Dto.Search;
using System;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;

namespace Galralio.Core.ViewModels.Common.Filters
{
	public class CountryManufactureFilterViewModel : ConstantModelItemsFilterItemViewModel, IFilterViewModel, IFilterWithDictionary
	{
		private readonly IDictionaryManager _dictionaryManager;

		public CountryManufactureFilterViewModel(
			IDictionaryManager dictionaryManager
		  , string title
		  , string placeholder = null
		  , Func<Task> tap = null
		  , IObservable<bool> canExecute = null
		 )
			: base(title, placeholder, tap, canExecute)
		{
			_dictionaryManager = dictionaryManager;

			// If the data is not such an array, no items are set and the filter stays empty.
			if (_dictionaryManager.CountryManufacture.Data is ConstantModelDto[] array)
				SetItems(array);
		}

		public Task FillFromAsync(FilterModelDto filterModel, CancellationToken cancellationToken = default)
		{
			if (filterModel == null)
				return Task.CompletedTask;

			SetSelectedItems(filterModel.MarkTypeList, false, true);

			return Task.CompletedTask;
		}

		public void FillTo(FilterModelDto filterModel)
		{
			if (filterModel == null)
				return;

			// The list is always replaced with the current selection's ids.
			filterModel.MarkTypeList = SelectedItems.VerifyToIdsArray();
		}

		public bool IsFilterTheSame(FilterModelDto filterModel)
		{
			if (filterModel == null)
				return false;

			return filterModel.MarkTypeList.Compare(SelectedItems.VerifyToIdsArray());
		}

		/// <summary>
		/// The filter dictionary is not used here, so a null dictionary does not stop the update.
		/// </summary>
		public void Update(FilterDictionaryModelDto filterDictionary, FilterModelDto filterModel)
		{
			if (filterModel == null)
				return;

			// Reapplies the DTO's MarkTypeList as the selection; passing null for the items
			// argument leaves the filter to use what it already holds.
			UpdateConstantModelItems(filterModel.MarkTypeList, null);
		}
	}
}
