/*
 * A multi-select filter over ConstantModelDto items. Its displayed Value is the selected items'
 * names joined with " · ", and selection is applied by integer ids. The protected update helpers
 * replace the item list and then reapply the selected ids without notifying listeners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Client;

namespace Galralio.Core.ViewModels.Common.Filters;

public class ConstantModelItemsFilterItemViewModel : ItemsFilterItemViewModel<ConstantModelDto>
{
    public ConstantModelItemsFilterItemViewModel(
        string title,
        string? placeholder = null,
        Func<Task> tap = null,
        IObservable<bool> canExecute = null)
        : base(title, placeholder, tap, canExecute)
    {
    }

    public FilterActionsViewModel FilterActionsViewModel { get; set; }

    protected override void OnSelectedItemsChanged(IEnumerable<ConstantModelDto> items)
    {
        // A null or empty selection clears Value, which also keeps the unseeded Aggregate from
        // throwing on an empty sequence.
        if (items.IsNullOrEmpty())
        {
            Value = null;
            return;
        }

        // E.g. names "A" and "B" become "A · B".
        Value = items
            .Select(item => item.Name)
            .Aggregate((a, b) => a + " · " + b);
    }

    public void SetSelectedItems(
        IEnumerable<int> ids,
        bool needToNotify = false,
        bool needValidate = false)
    {
        // An item is selected when its Id is in ids. With ids null the null-conditional comparison
        // is false, so nothing is selected.
        base.SetSelectedItems(
            ids,
            (item, a) => a?.Contains(item.Id) == true,
            needToNotify,
            needValidate);
    }

    protected void UpdateConstantModelItems(
        IEnumerable<int> selectedIds,
        IEnumerable<ConstantModelDto> items = null)
    {
        SetItems(items ?? Items);
        SetSelectedItems(selectedIds, needToNotify: false);
    }

    protected void UpdateConstantModelItemsWithAvailableItems(
        IEnumerable<int> selectedIds,
        IEnumerable<ConstantModelDto> items,
        IEnumerable<int> availableIds = null)
    {
        var availableIdsArray = availableIds.VerifyToArray();
        // Filtering applies only when availableIds has entries, e.g. {2, 5} keeps the items with
        // Id 2 and 5. Null or empty keeps every item.
        if (availableIdsArray.NotNullAndAny())
        {
            items = items
                .Where(item => availableIdsArray.Contains(item.Id))
                .ToArray();
        }
        
        SetItems(items);
        SetSelectedItems(selectedIds, needToNotify: false);
    }
}
