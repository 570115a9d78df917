/*
 * A year range filter that keeps its bounds as nullable doubles but stores them as nullable ints
 * in the model's YearMin and YearMax. Update keeps only the bounds that appear in the dictionary's
 * year list (or the default years) and applies them through SetValues.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Dto.Search;

namespace Galralio.Core.ViewModels.Common.Filters
{
    public class YearsFilterViewModel : MinMaxFilterItemViewModel<double?>, IFilterViewModel, IFilterWithDictionary
    {
        /// <summary>
        /// This is the fallback list that Update uses when the filter dictionary supplies no years.
        /// </summary>
        private readonly IEnumerable<int> _defaultYears;

        public YearsFilterViewModel(IEnumerable<int> defaultYears, string title,
            string placeholder = null, Func<Task> tap = null,
            IObservable<bool> canExecute = null,
            string fromPlaceholder = "от",
            string toPlaceholder = "до") :
            base(title, placeholder, tap, canExecute, fromPlaceholder, toPlaceholder)
        {
            _defaultYears = defaultYears;
        }

        #region IFilter

        public Task FillFromAsync(FilterModelDto filterModel, CancellationToken cancellationToken = default)
        {
            if (filterModel == null) return Task.CompletedTask;

            // A null year stays null. Any other value widens from int to double, so 2015 becomes
            // 2015.0.
            SelectedMinValue = filterModel.YearMin == null ? null : filterModel.YearMin;
            SelectedMaxValue = filterModel.YearMax == null ? null : filterModel.YearMax;

            return Task.CompletedTask;
        }

        public void FillTo(FilterModelDto filterModel)
        {
            if (filterModel == null) return;

            // The (int) cast drops any fractional part, so 2015.0 becomes 2015 and 2015.7 would
            // also become 2015.
            filterModel.YearMin = SelectedMinValue == null ? null : (int)SelectedMinValue;
            filterModel.YearMax = SelectedMaxValue == null ? null : (int)SelectedMaxValue;
        }

        public bool IsFilterTheSame(FilterModelDto filterModel)
        {
            if (filterModel == null) return false;

            // Each model bound is widened to double and compared as a nullable. Null equals null,
            // and null never equals a set value.
            var minValue = filterModel.YearMin == null ? null : (double?)filterModel.YearMin;
            if (minValue != SelectedMinValue) return false;

            var maxValue = filterModel.YearMax == null ? null : (double?)filterModel.YearMax;
            if (maxValue != SelectedMaxValue) return false;

            return true;
        }

        #endregion

        /// <summary>
        /// Take years 2010–2020, YearMin 2005 and YearMax 2018. The minimum is missing from the
        /// list and becomes null. The maximum stays at 2018.0. The result is SetValues(null, 2018).
        /// </summary>
        public void Update(FilterDictionaryModelDto filterDictionary, FilterModelDto filterModel)
        {
            if (filterDictionary == null) return;
            if (filterModel == null) return;

            // The dictionary's own list takes precedence. _defaultYears is used only when Years is
            // null.
            var years = filterDictionary.Years ?? _defaultYears;

            var filterYearMin = filterModel.YearMin == null || !years.Contains((int)filterModel.YearMin)
                ? null
                : filterModel.YearMin == null
                    ? (double?)null
                    : filterModel.YearMin;

            var filterYearMax = filterModel.YearMax == null || !years.Contains((int)filterModel.YearMax)
                ? null
                : filterModel.YearMax == null
                    ? (double?)null
                    : filterModel.YearMax;

            SetValues(filterYearMin, filterYearMax);
        }
    }
}
