/*
 * Runs an integer range filter for days on sale, backed by FilterModelDto.MinDays and MaxDays.
 * Values are loaded with SetValues and written back unchanged, and IsFilterTheSame treats the two
 * bounds independently.
 */
using Galralio.Core.Models.Dto.Search;
using System;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;

namespace Galralio.Core.ViewModels.Common.Filters
{
	public class DaysOnSaleFilterViewModel : MinMaxFilterItemViewModel<int?>, IFilterViewModel
	{
		public DaysOnSaleFilterViewModel(
			  string title
			, string placeholder = null
			, Func<Task> tap = null
			, IObservable<bool> canExecute = null
			, string fromPlaceholder = "от"
			, string toPlaceholder = "до"
		   )
			: base(title, placeholder, tap, canExecute, fromPlaceholder, toPlaceholder)
		{
		}

		public Task FillFromAsync(FilterModelDto filterModel, CancellationToken cancellationToken = default)
		{
			if (filterModel == null)
				return Task.CompletedTask;

			SetValues(filterModel.MinDays, filterModel.MaxDays, false, false);

			return Task.CompletedTask;
		}

		public void FillTo(FilterModelDto filterModel)
		{
			if (filterModel == null)
				return;

			filterModel.MinDays = SelectedMinValue;
			filterModel.MaxDays = SelectedMaxValue;
		}

		public bool IsFilterTheSame(FilterModelDto filterModel)
		{
			if (filterModel == null)
				return false;

			// Both sides are nullable ints, so null equals null, while null against 5 counts as
			// different.
			if (filterModel.MinDays != SelectedMinValue)
				return false;

			if (filterModel.MaxDays != SelectedMaxValue)
				return false;

			// Reached only when both bounds match, for example a DTO holding 3 and null against a
			// filter holding 3 and null.
			return true;
		}
	}
}
