/*
 * Binds an engine-power range control to the PowerMin/PowerMax fields of FilterModelDto.
 * FillFromAsync pushes the DTO bounds into the base min/max control, FillTo copies the selected
 * values back, and IsFilterTheSame compares them field by field. A null DTO is ignored by the fill
 * methods and counts as different in the comparison.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Galralio.Core.Common;
using Galralio.Core.Models.Dto.Search;

namespace Galralio.Core.ViewModels.Common.Filters;

public class PowerEngineFilterViewModel : MinMaxFilterItemViewModel<int?>, IFilterViewModel
{
  /// <summary>
  /// The from/to field placeholders default to "от" and "до" unless the caller passes others.
  /// </summary>
  public PowerEngineFilterViewModel(string title, string? placeholder = null, System.Func<Task>? tap = null, IObservable<bool>? canExecute = null, string fromPlaceholder = "от", string toPlaceholder = "до")
      : base(title, placeholder, tap, canExecute, fromPlaceholder, toPlaceholder)
  {
  }

  public Task FillFromAsync(FilterModelDto? filterModel, CancellationToken cancellationToken = default)
  {
    if (filterModel == null)
      return Task.CompletedTask;

    SetValues(filterModel.PowerMin, filterModel.PowerMax, false, false);
    return Task.CompletedTask;
  }

  public void FillTo(FilterModelDto? filterModel)
  {
    if (filterModel == null)
      return;

    filterModel.PowerMin = SelectedMinValue;
    filterModel.PowerMax = SelectedMaxValue;
  }

  /// <summary>
  /// The check is on the selected values only, so a null bound matches only a null DTO field.
  /// </summary>
  public bool IsFilterTheSame(FilterModelDto? filterModel)
  {
    if (filterModel == null)
      return false;

    if (filterModel.PowerMin != SelectedMinValue)
      return false;

    if (filterModel.PowerMax != SelectedMaxValue)
      return false;

    return true;
  }
}
