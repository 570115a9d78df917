/*
 * Turns a single-choice toggle over constant items into the vehicle state filter. It reads
 * FilterModelDto.State into the selected item and writes the selected item's id back. A null DTO
 * is ignored by both methods, and IsFilterTheSame returns false for it.
 */
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.ViewModels.Controls;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Galralio.Core.ViewModels.Common.Filters
{
	public class CarStateFilterViewModel : ToggleControlConstantModelViewModel, IFilterViewModel
	{
		public CarStateFilterViewModel(
			string title
		   , string defaultValueTitle
		   , IEnumerable<ConstantModelDto> items
		   , ConstantModelDto defaultItem = null
		   , Func<ConstantModelDto, string> func = null
			)
			: base(
				  title
				, defaultValueTitle
				, items
				, defaultItem
				, func
			  )
		{
		}

		public FilterActionsViewModel FilterActionsViewModel { get; set; }

		public Task FillFromAsync(FilterModelDto filterModel, CancellationToken cancellationToken = default)
		{
			if (filterModel == null)
				return Task.CompletedTask;

			SetSelectedItem(filterModel.State);

			return Task.CompletedTask;
		}

		public void FillTo(FilterModelDto filterModel)
		{
			if (filterModel == null)
				return;

			// When no item is selected, State is written as null.
			filterModel.State = SelectedItem.Item?.Id;
		}

		public bool IsFilterTheSame(FilterModelDto filterModel)
		{
			if (filterModel == null)
				return false;

			// The nullable ids are compared directly, so a null State matches only when no item is
			// selected.
			return filterModel.State == SelectedItem.Item?.Id;
		}
	}
}
