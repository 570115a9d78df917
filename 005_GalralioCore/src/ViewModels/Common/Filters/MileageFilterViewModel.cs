/*
 * Binds the integer min/max range filter to the mileage bounds of a FilterModelDto. FillFromAsync
 * loads MileageMin/MileageMax into the selections without notifying, and FillTo writes the current
 * selections back. IsFilterTheSame reports whether the model already holds those values. A null
 * model is ignored by the first two and counts as different in the third.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Models.Dto.Search;

namespace Galralio.Core.ViewModels.Common.Filters;

public class MileageFilterViewModel : MinMaxFilterItemViewModel<int?>, IFilterViewModel
{
    public MileageFilterViewModel(
        string title,
        string? placeholder = null,
        Func<Task> tap = null,
        IObservable<bool> canExecute = null,
        string fromPlaceholder = "от",
        string toPlaceholder = "до")
        : base(title, placeholder, tap, canExecute, fromPlaceholder, toPlaceholder)
    {
    }

    public Task FillFromAsync(
        FilterModelDto filterModel,
        CancellationToken cancellationToken = default)
    {
        if (filterModel == null)
        {
            return Task.CompletedTask;
        }

        // SetValues is async void, so the completed task returned here does not wait for its
        // after-editing step to finish.
        SetValues(
            filterModel.MileageMin,
            filterModel.MileageMax,
            needToNotify: false);

        return Task.CompletedTask;
    }

    public void FillTo(FilterModelDto filterModel)
    {
        if (filterModel == null)
        {
            return;
        }

        filterModel.MileageMin = SelectedMinValue;
        filterModel.MileageMax = SelectedMaxValue;
    }

    public bool IsFilterTheSame(FilterModelDto filterModel)
    {
        if (filterModel == null)
        {
            return false;
        }

        // These are int? comparisons, so null equals null and a set value differs from null.
        if (filterModel.MileageMin != SelectedMinValue)
        {
            return false;
        }

        if (filterModel.MileageMax != SelectedMaxValue)
        {
            return false;
        }

        return true;
    }
}
