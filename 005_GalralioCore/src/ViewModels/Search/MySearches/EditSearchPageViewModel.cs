/*
 * Edits an existing saved search on top of the shared filter page base. Prepare stores the filter
 * id, and LoadFilterAsync picks that filter from all filters and records its starting name.
 * Renaming goes through the name overlay and marks the filter as changed. Save, delete and close
 * share a flag that decides whether leaving asks for confirmation. The result is stored and also
 * pushed to CloseCompletionSource.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Reactive;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Search.Base;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Search.MySearches;

public class EditSearchPageViewModel : BaseFilterPageViewModel, IBasePageViewModel<EditSearchNavigationParameter, EditSearchNavigationResult>
{
    /// <summary>
    /// Stays 0 until Prepare runs, and is read by both LoadFilterAsync and DeleteFilterAsync.
    /// </summary>
    private int _filterId;
    /// <summary>
    /// Set to false only after a successful save or delete, so the close that follows skips the
    /// unsaved-changes prompt.
    /// </summary>
    private bool _needCheckIsFilterChangedBeforeExit = true;
    /// <summary>
    /// Passed to the name overlay so it can let the search's own name through its duplicate check.
    /// </summary>
    private string? _firstSearchName = string.Empty;
    
    public EditSearchPageViewModel()
    {
        EditSearchNameCommand = DebounceReactiveCommand.CreateFromTask(EditSearchNameAsync);
        DeleteFilterCommand = DebounceReactiveCommand.CreateFromTask(DeleteFilterAsync);
    }

    public ICommand EditSearchNameCommand { get; }

    public ICommand DeleteFilterCommand { get; }
    
    [Reactive]
    public string? SearchName { get; set; }

    public EditSearchNavigationResult? Result { get; private set; }

    public TaskCompletionSource<INavigationResult?>? CloseCompletionSource { get; set; }
    
    /// <summary>
    /// Falls back to 10 when the user info or its count is null.
    /// </summary>
    public string DescriptionSelectedOrExcludedBrands => $"В платном тарифе есть возможность выбирать или исключать до {SettingsService.UserInfo?.PaidTariffBrandsCount ?? 10} марок";
    
    public void Prepare(EditSearchNavigationParameter parameter)
    {
        _filterId = parameter.Data;
    }

    protected override async Task<FilterModelDto?> LoadFilterAsync()
    {
        var searches = await FiltersManager.GetFiltersAsync();
        // With no matching id the filter is null and SearchName becomes empty.
        var filter = searches?.FirstOrDefault(f => f.Id == _filterId); 
        SearchName = filter?.FilterName ?? string.Empty; 
        _firstSearchName = SearchName; 
        return filter;
    }
    
    protected override async Task CloseAsync()
    {
        // The prompt appears only when there are changes and the flag is still set. Answering no
        // keeps the page open.
        if (FilterAreChanged && _needCheckIsFilterChangedBeforeExit)
        {
            var confirm = await DialogsService.NewConfirmAsync(
                analyticKey: "a49dcbde-c4be-4eb5-a4d1-729007224327",
                title: "Вы уверены, что хотите выйти без сохранения?",
                primaryText: "Да",
                secondaryText: "Нет",
                layer: OverlayLayer.Page);
            
            if (!confirm)
            {
                return;
            }
        }

        // Reset before closing so that any later close checks for changes again.
        _needCheckIsFilterChangedBeforeExit = true;
        await base.CloseAsync();
    }
    
    protected override async Task SaveAsync()
    {
        ClickstreamProvider.Instance.Send(new LorvitraMySearchSaveV1("Edit"));
        
        await base.SaveAsync();
        
        // A null or failed response means the save did not succeed, so the page stays open without a result.
        if (!(saveFilterResponse?.Success ?? false))
        {
            return;
        }
        
        // The flag is cleared before CloseCommand runs so this close exits without the
        // confirmation prompt. The close is started but not awaited.
        _needCheckIsFilterChangedBeforeExit = false;
        SetResult(true);
        CloseCommand.ExecuteAsync(null).FireAndForget();
    }
    
    protected override void BuildFilterModel()
    {
        // Without a loaded model there is nothing to build, so the base step is skipped as well.
        if (filterModel == null)
        {
            return;
        }
        
        base.BuildFilterModel();
        
        // Written after the base build so the edited name overrides whatever the base placed
        // there.
        filterModel.FilterName = SearchName;
    }
    
    protected override bool CheckIsFilterChanged()
    {
        // This override compares only the names of the current and default models. When both
        // models are null, the filter counts as unchanged.
        return filterModel?.FilterName != defaultFilterModel?.FilterName;
    }

    private async Task EditSearchNameAsync()
    {
        var parameter = 
            new EditSearchNameNavigationParameter(SearchName, false, null, _firstSearchName);
        var result = await (await NavigationManager.Overlay.Show<EditSearchNamePageViewModel, EditSearchNameNavigationParameter, EditSearchNameNavigationResult>(parameter, OverlayLayer.Page))
            .GetResult();
        // A cancelled (null) or blank result leaves the current name untouched.
        if (string.IsNullOrWhiteSpace(result?.Model))
        {
            return;
        }

        SearchName = result.Model;

        // The name is kept, but the change is only signalled once a filter model exists.
        if (filterModel == null)
        {
            return;
        }

        OnFilterChanged(this);
    }

    private async Task DeleteFilterAsync()
    {
        ClickstreamProvider.Instance.Send(new LorvitraMySearchDeleteV0());
        
        var confirm = await DialogsService.NewConfirmAsync(
            analyticKey: "fdb9434c-1c3f-485a-b4a3-7d39c07163c3",
            title: "Вы уверены, что хотите удалить поиск?",
            primaryText: "Да",
            secondaryText: "Нет",
            layer: OverlayLayer.Page);
        
        if (!confirm)
        {
            return;
        }
        
        var isDeleted = await SearchManager.DeleteFilterAsync(_filterId);
        // A failed delete leaves the page open and sets no result.
        if (!isDeleted)
        {
            return;
        }
        
        _needCheckIsFilterChangedBeforeExit = false;
        SetResult(true, true);
        await CloseCommand.ExecuteAsync(null);
    }
    
    private void SetResult(bool isUpdated, bool isDeleted = false)
    {
        Result = new EditSearchNavigationResult(isUpdated, isDeleted);
        // TrySetResult does nothing if the source already has a result, so a repeated call cannot
        // throw.
        CloseCompletionSource?.TrySetResult(Result);
    }
}
