/*
 * Maps a minimum and maximum placements count between the min/max picker it inherits and the
 * AutotekaDorviraMinPlacementsCount and AutotekaDorviraMaxPlacementsCount fields of a
 * FilterModelDto. FillFromAsync pushes the model's values into the picker, FillTo writes the
 * picker's selection back, and IsFilterTheSame compares them.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Models.Dto.Search;

namespace Galralio.Core.ViewModels.Common.Filters
{
    public class AutotekaPlacementsFilterViewModel : MinMaxFilterItemViewModel<int?>, IFilterViewModel
    {
        public AutotekaPlacementsFilterViewModel(string title,
                                                 string placeholder = default,
                                                 Func<Task> tap = default,
                                                 IObservable<bool> canExecute = null,
                                                 string fromPlaceholder = "от",
                                                 string toPlaceholder = "до")
            : base(title, placeholder, tap, canExecute, fromPlaceholder, toPlaceholder)
        {
        }

        /// <summary>
        /// Runs synchronously and returns a completed task; a null model leaves the picker as it
        /// is.
        /// </summary>
        public Task FillFromAsync(FilterModelDto filterModel, CancellationToken cancellationToken = default)
        {
            if (filterModel is null)
            {
                return Task.CompletedTask;
            }

            SetValues(filterModel.AutotekaDorviraMinPlacementsCount,
                      filterModel.AutotekaDorviraMaxPlacementsCount,
                      false,
                      false);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Both bounds are written as they are, so an unset bound clears the model's value to null.
        /// </summary>
        public void FillTo(FilterModelDto filterModel)
        {
            if (filterModel is null)
            {
                return;
            }

            filterModel.AutotekaDorviraMinPlacementsCount = SelectedMinValue;
            filterModel.AutotekaDorviraMaxPlacementsCount = SelectedMaxValue;
        }

        /// <summary>
        /// A null model never matches. Both bounds are nullable, so two unset values compare equal,
        /// while null against 0 does not.
        /// </summary>
        public bool IsFilterTheSame(FilterModelDto filterModel)
        {
            if (filterModel is null)
            {
                return false;
            }

            if (filterModel.AutotekaDorviraMinPlacementsCount != SelectedMinValue)
            {
                return false;
            }

            if (filterModel.AutotekaDorviraMaxPlacementsCount != SelectedMaxValue)
            {
                return false;
            }

            return true;
        }
    }
}
