/*
 * Runs an overlay for editing a search name and returns the entered text with a flag saying
 * whether to save it as a new search. UpdateData seeds the text and the original name, then loads
 * existing filter names in the background without waiting. Each text change clears the error and
 * may then flag a name that duplicates an existing search. Toggling save-as-new swaps the text
 * between the generated name and the original one. Saving rejects blank text, sends an analytics
 * event, sets the result and hides the overlay.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Reactive;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Filters;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Search.MySearches;

public class EditSearchNamePageViewModel : BaseOverlayVm<EditSearchNameNavigationParameter,
    EditSearchNameNavigationResult>
{
    private readonly IFiltersManager _filtersManager;
    /// <summary>
    /// Stays null until LoadSearches finds at least one filter, so no duplicate check can fire
    /// before then.
    /// </summary>
    private string[]? _filtersNames;
    private string? _oldFilterName;
    private EditSearchNameNavigationParameter? _parameter;

    public EditSearchNamePageViewModel(IFiltersManager filtersManager)
    {
        _filtersManager = filtersManager;

        SaveCommand = DebounceReactiveCommand.CreateFromTask(SaveAsync);
        ClearCommand = this.CreateCommandFromAction(Clear);

        // Registered before the duplicate check below, so a change clears the old error before
        // that check may set it again.
        this.WhenAnyValue(vm => vm.Text)
            .Subscribe(_ => { IsError = false; })
            .DisposeWith(SubscriptionDisposables);

        this.WhenAnyValue(vm => vm.SaveIntoNewSearch)
            .Skip(1)
            .Subscribe(saveIntoNewSearch => { Text = saveIntoNewSearch ? _parameter!.GeneratedSearchName : _oldFilterName; })
            .DisposeWith(SubscriptionDisposables);

        this.WhenAnyValue(vm => vm.Text)
            .Skip(1)
            .Subscribe(data =>
            {
                // When editing in place, the search's own name exists in the list but is not a
                // duplicate; for example, with an original name "Cars", typing " Cars " trims to
                // "Cars" and returns without an error.
                if (!SaveIntoNewSearch)
                {
                    if (_oldFilterName == data?.Trim())
                    {
                        return;
                    }
                }
                
                // The text is trimmed before it is compared, but the loaded names are compared as
                // stored.
                if (data != null && _filtersNames != null && _filtersNames?.Contains(data?.Trim()) == true)
                {
                    SetError("Поиск с таким названием уже существует");
                }
            })
            .DisposeWith(SubscriptionDisposables);
    }

    public ICommand SaveCommand { get; }

    public ICommand ClearCommand { get; }

    [Reactive] public string? Text { get; set; }

    [Reactive] public bool IsError { get; set; }

    [Reactive] public bool SaveIntoNewSearch { get; set; }

    public bool CanSaveLikeNewSearch { get; private set; }

    [Reactive] public string? ErrorMessage { get; private set; }
    
    public override void UpdateData(EditSearchNameNavigationParameter parameter)
    {
        _parameter = parameter;
        CanSaveLikeNewSearch = parameter.CanSaveLikeNewSearch;
        Text = parameter.Data;
        _oldFilterName = parameter.FirstSearchName;
        
        // Not awaited, so duplicate checks only start working once the names have arrived.
        LoadSearches().FireAndForget();
    }

    private Task SaveAsync()
    {
        // Blank or whitespace-only text shows an error and leaves the overlay open with no result.
        if (Text.IsNullOrWhiteSpace())
        {
            SetError("Введите данные");
            return Task.CompletedTask;
        }

        ClickstreamProvider.Instance.Send(new LorvitraSearchFiltersSaveNameV1("edit_search"));
        // The untrimmed text goes into the result.
        var nameSearch = new EditSearchNameNavigationResult(Text, SaveIntoNewSearch);
        SetResult(nameSearch);
        return HideAsync();
    }

    private void Clear()
    {
        Text = null;
    }
    
    private async Task LoadSearches()
    {
        var response = await _filtersManager.GetFiltersAsync();
        if (response.IsNullOrEmptyCollection())
        {
            return;
        }
        
        _filtersNames = response.Select(item => item.FilterName).ToArray();
    }
    
    private void SetError(string message)
    {
        IsError = true;
        ErrorMessage = message;
    }
}
