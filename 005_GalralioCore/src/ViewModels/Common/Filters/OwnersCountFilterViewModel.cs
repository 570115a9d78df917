/*
 * Maps an owners-count filter between a row of toggle buttons and the
 * OwnersCountMin/OwnersCountMax pair of a FilterModelDto. Button ids 0 to 3 stand for no bounds,
 * at most 1, at most 2 and at least 3. GetButtonId and GetMinMax convert between an id and its
 * pair in each direction. FillFromAsync selects the button that matches the DTO range, FillTo
 * writes the selected button's range back, and IsFilterTheSame compares the two.
 */
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.ViewModels.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Galralio.Core.ViewModels.Common.Filters;
public class OwnersCountFilterViewModel : ToggleControlConstantModelViewModel, IFilterViewModel
{
  public OwnersCountFilterViewModel(string title)
    : base(title)
  { }

  public OwnersCountFilterViewModel(string title, string defaultValueTitle, IEnumerable<ConstantModelDto>? items, ConstantModelDto? defaultItem = null, Func<ConstantModelDto?, string>? func = null)
    : base(title, defaultValueTitle, items, defaultItem, func ?? (item => item?.Name ?? defaultValueTitle))
  { }

  #region OwnersCount buttons

  /// <summary>
  /// Only these four exact pairs map to an id. Any other pair, for example (2, 5), yields null, and
  /// SetSelectedItem then matches only an entry whose Item?.Id is null.
  /// </summary>
  public int? GetButtonId(int? countMin, int? countMax) => (countMin, countMax) switch
  {
    (null, null) => 0,
    (null, 1) => 1,
    (null, 2) => 2,
    (3, null) => 3,
    _ => null
  };

  /// <summary>
  /// Id 0, a null id and any unknown id all map back to no bounds, so the first button is the
  /// fallback.
  /// </summary>
  public (int? countMin, int? countMax) GetMinMax(int? id) => id switch
  {
    1 => (null, 1),
    2 => (null, 2),
    3 => (3, null),
    _ => (null, null)
  };

  /// <summary>
  /// An entry with a null Item has a null id here, so it reads as no bounds.
  /// </summary>
  public (int? countMin, int? countMax) GetMinMax() => GetMinMax(SelectedItem.Item?.Id);

  public void SetSelectedItem(int? countMin, int? countMax)
  {
    isInternalSetSelectedItem = true;
    SelectedItem = Items.FirstOrDefault(item => item.Item?.Id == GetButtonId(countMin, countMax));
  }

  #endregion OwnersCount buttons

  public Task FillFromAsync(FilterModelDto? filterModel, CancellationToken cancellationToken = default)
  {
    if (filterModel == null)
      return Task.CompletedTask;

    SetSelectedItem(filterModel.OwnersCountMin, filterModel.OwnersCountMax);

    return Task.CompletedTask;
  }

  public void FillTo(FilterModelDto? filterModel)
  {
    if (filterModel == null)
      return;

    (filterModel.OwnersCountMin, filterModel.OwnersCountMax) = GetMinMax();
  }

  /// <summary>
  /// A null DTO counts as different. Otherwise both bounds must equal the range of the selected
  /// button.
  /// </summary>
  public bool IsFilterTheSame(FilterModelDto? filterModel)
  {
    if (filterModel == null)
      return false;

    var (ownersCountMin, ownersCountMax) = GetMinMax();

    if (ownersCountMin != filterModel.OwnersCountMin)
      return false;

    if (ownersCountMax != filterModel.OwnersCountMax)
      return false;

    return true;
  }
}
