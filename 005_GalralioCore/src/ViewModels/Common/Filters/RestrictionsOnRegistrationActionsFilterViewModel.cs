/*
 * A toggle filter over constant options that writes its selected option's id to
 * FilterModelDto.Restriction, restores the selection from that field, and checks whether a model
 * holds the same value, while exposing a reactive description text.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.ViewModels.Controls;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Common.Filters;

public class RestrictionsOnRegistrationActionsFilterViewModel : ToggleControlConstantModelViewModel, IFilterViewModel
{
    public RestrictionsOnRegistrationActionsFilterViewModel(
        string title,
        string defaultValueTitle,
        IEnumerable<ConstantModelDto> items,
        ConstantModelDto defaultItem = null,
        Func<ConstantModelDto, string> func = null,
        string description = null
    ) : base(title, defaultValueTitle, items, defaultItem, func)
    {
        // A null description becomes an empty string, so bindings never see null.
        Description = description ?? string.Empty;
    }

    [Reactive] public string Description { get; set; }

    public Task FillFromAsync(FilterModelDto filterModel, CancellationToken cancellationToken = default)
    {
        if (filterModel is null)
            return Task.CompletedTask;

        // The stored id, null included, is passed straight to the base selection logic.
        SetSelectedItem(filterModel.Restriction);
        return Task.CompletedTask;
    }

    public void FillTo(FilterModelDto filterModel)
    {
        if (filterModel is null)
            return;

        // A selected entry without an item writes null.
        filterModel.Restriction = SelectedItem.Item?.Id;
    }

    public bool IsFilterTheSame(FilterModelDto filterModel)
    {
        if (filterModel is null)
            return false;

        // Uses the same id mapping as FillTo, so a model just filled from this filter compares
        // equal.
        return filterModel.Restriction == SelectedItem.Item?.Id;
    }
}
