/*
 * Runs a decimal range filter for engine volume, backed by FilterModelDto.VolumeMin and VolumeMax.
 * FillFromAsync loads both bounds with SetValues, FillTo copies them back, and IsFilterTheSame
 * checks each bound in turn.
 */
using Galralio.Core.Models.Dto.Search;
using System;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;

namespace Galralio.Core.ViewModels.Common.Filters
{
	public class EngineVolumeFilterViewModel : MinMaxFilterItemViewModel<double?>, IFilterViewModel
	{
		public EngineVolumeFilterViewModel(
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

			SetValues(filterModel.VolumeMin, filterModel.VolumeMax, false, false);

			return Task.CompletedTask;
		}

		public void FillTo(FilterModelDto filterModel)
		{
			if (filterModel == null)
				return;

			filterModel.VolumeMin = SelectedMinValue;
			filterModel.VolumeMax = SelectedMaxValue;
		}

		public bool IsFilterTheSame(FilterModelDto filterModel)
		{
			if (filterModel == null)
				return false;

			// Nullable doubles are compared exactly, so 1.6 against 1.60000001 counts as
			// different, and null matches only null.
			if (filterModel.VolumeMin != SelectedMinValue)
				return false;

			if (filterModel.VolumeMax != SelectedMaxValue)
				return false;

			return true;
		}
	}
}
