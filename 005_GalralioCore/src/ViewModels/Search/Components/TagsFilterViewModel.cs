/*
 * Tag filter that gets its available items from the dictionary manager's NewTagTypes when it is
 * constructed. It maps the selection to and from the TagsList id array of a FilterModelDto. A null
 * model is treated as nothing to do, and IsFilterTheSame reports false for it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Resources;
using Galralio.Core.ViewModels.Common.Filters;

namespace Galralio.Core.ViewModels.Search.Components;

public class TagsFilterViewModel : ConstantModelItemsFilterItemViewModel, IFilterViewModel
{
    private readonly IDictionaryManager _dictionaryManager;

    public TagsFilterViewModel(IDictionaryManager dictionaryManager, string title, string? placeholder = null, Func<Task>? tap = null, IObservable<bool>? canExecute = null) :
        base(title, placeholder, tap, canExecute)
    {
        _dictionaryManager = dictionaryManager;

        // If the tag data is not loaded yet, the filter starts with no items.
        if (_dictionaryManager.NewTagTypes.Data is { } tags)
        {
            SetItems(tags);
        }
    }

    /// <summary>
    /// Works synchronously and returns an already completed task.
    /// </summary>
    public Task FillFromAsync(FilterModelDto filterModel, CancellationToken cancellationToken = default)
    {
        if (filterModel is null)
        {
            return Task.CompletedTask;
        }

        SetSelectedItems(filterModel.TagsList, false, false);

        return Task.CompletedTask;
    }

    public void FillTo(FilterModelDto filterModel)
    {
        if (filterModel is null)
        {
            return;
        }

        filterModel.TagsList = SelectedItems.VerifyToIdsArray();
    }

    public bool IsFilterTheSame(FilterModelDto filterModel)
    {
        if (filterModel is null)
        {
            return false;
        }

        // Builds the current ids the same way FillTo does and compares them with the model's
        // TagsList.
        return SelectedItems.VerifyToIdsArray()
            .Compare(filterModel.TagsList);
    }
}
