/*
 * Base view models for pages that show a list of item view models loaded asynchronously by a
 * subclass. The constructor creates the shared Items collection and ReloadCommand, whose execution
 * is gated on MainContentState not being busy. InitializeAsync runs that command with forceUpdate
 * true, which calls ReloadContentAsync. ReloadContentAsync asks LoadItemsAsync for items,
 * refreshes Items, marks the layout successful and recomputes IsEmpty. The generic variants below
 * add a navigation parameter through Prepare, a close result through a TaskCompletionSource, or
 * both.
 */
using System.Collections.Generic;
using Galralio.Core.Common.Utils;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Galralio.Core.Common.RxHelpers;
using Galralio.Core.Enums;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.Services.InAppCommunications;
using Galralio.Core.Services.Rights;
using Galralio.Core.Services.Settings;

namespace Galralio.Core.ViewModels.Base;

public abstract class BaseItemsPageViewModel<TItemViewModel> 
    : BasePageViewModel
{
    #region Properties

    public MvxThreadSafeObservableCollection<TItemViewModel> Items { get; }

    public ReactiveCommand<bool, System.Reactive.Unit> ReloadCommand { get; }

    public virtual string EmptyViewText => "Данные не найдены...";

    [Reactive]
    public bool IsEmpty { get; set; }

    #endregion

    #region Methods

    /// <summary>
    /// Subclasses supply the items; returning null is allowed and is treated as an empty list by
    /// ReloadContentAsync.
    /// </summary>
    protected abstract Task<IEnumerable<TItemViewModel>> LoadItemsAsync(bool forceUpdate);

    #endregion

    public BaseItemsPageViewModel()
    {
        Items = new MvxThreadSafeObservableCollection<TItemViewModel>();

        // The second argument is the can-execute observable: the command is enabled only while
        // MainContentState.IsBusy is false.
        ReloadCommand = this.CreateCommandFromTask<bool>(ReloadContentAsync,
            MainContentState.WhenAnyValue(a => a.IsBusy).Select(a => !a));
    }

    public override async Task InitializeAsync()
    {
        // Awaiting the command waits for the first load to finish, with forceUpdate set to true.
        await ReloadCommand.Execute(true);
    }

    protected virtual async Task ReloadContentAsync(bool forceUpdate)
    {
        // Reset first so the empty view is hidden while a load is in progress.
        IsEmpty = false;

        var result = await LoadItemsAsync(forceUpdate);

        // A null result clears the list instead of leaving the previous items on screen.
        if (result is not null)
        {
            Items.ReplaceWith(result);
        }
        else
        {
            Items.Clear();
        }

        MainContentState.SetState(LayoutState.Success);

        // Computed after the refresh, so a load returning zero items sets IsEmpty to true.
        IsEmpty = Items.Count <= 0;
    }
}

public abstract class BaseItemsPageViewModel<TItemViewModel, TParameter> 
    : BaseItemsPageViewModel<TItemViewModel>, IBasePageViewModel<TParameter>
    where TParameter : class, INavigationParameter
{
    #region IBasePageViewModel implementation

    public abstract void Prepare(TParameter parameter);

    #endregion
}

public abstract class BaseItemsPageViewModelResult<TItemViewModel, TResult> 
    : BaseItemsPageViewModel<TItemViewModel>, IBasePageViewModelResult<TResult>
    where TResult : class, INavigationResult
{
    #region IBasePageViewModelResult implementation

    public TResult Result { get; protected set; }

    public TaskCompletionSource<INavigationResult> CloseCompletionSource { get; set; }

    #endregion

    protected void SetResult(TResult result)
    {
        // If no completion source is attached, nothing happens; TrySetResult leaves an already
        // completed source unchanged.
        CloseCompletionSource?.TrySetResult(result);
    }
}

public abstract class BaseItemsPageViewModel<TItemViewModel, TParameter, TResult> 
    : BaseItemsPageViewModelResult<TItemViewModel, TResult>, IBasePageViewModel<TParameter, TResult>
    where TParameter : class, INavigationParameter
    where TResult : class, INavigationResult
{
    #region IBasePageViewModel implementation

    public abstract void Prepare(TParameter parameter);

    #endregion
}
