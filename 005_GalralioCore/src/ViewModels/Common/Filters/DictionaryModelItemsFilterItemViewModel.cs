/*
 * The same multi-select filter for DictionaryItemModelDto items. The selected names joined with "
 * · " become Value, and selection is applied by matching item Ids against a list of integers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Search;

namespace Galralio.Core.ViewModels.Common.Filters;

public class DictionaryModelItemsFilterItemViewModel : ItemsFilterItemViewModel<DictionaryItemModelDto>
{
    public DictionaryModelItemsFilterItemViewModel(
        string title,
        string? placeholder = null,
        Func<Task> tap = null,
        IObservable<bool> canExecute = null)
        : base(title, placeholder, tap, canExecute)
    {
    }

    protected override void OnSelectedItemsChanged(IEnumerable<DictionaryItemModelDto> items)
    {
        // A null or empty selection clears Value, since the unseeded Aggregate would throw on an
        // empty sequence.
        if (items.IsNullOrEmpty())
        {
            Value = null;
            return;
        }

        Value = items
            .Select(item => item.Name)
            .Aggregate((a, b) => a + " · " + b);
    }

    public void SetSelectedItems(
        IEnumerable<int> ids,
        bool needToNotify = false,
        bool needValidate = false)
    {
        // Nothing is selected when ids is null, because the null-conditional comparison is then
        // false.
        base.SetSelectedItems(
            ids,
            (item, a) => a?.Contains(item.Id) == true,
            needToNotify,
            needValidate);
    }
}
