/*
 * A car's expense screen: a category toggle, the total for the chosen category, and that
 * category's cost history grouped by day. Prepare stores the navigation parameter. On first
 * appearance the toggle is built, the first category is loaded, and later selections are followed.
 * Adding, editing, moving and deleting a cost go through the garage manager and then LoadData,
 * which fetches the car again and reapplies the stored category. A delete waits for a timeout
 * first so it can be undone. On close the caller gets a bool telling whether anything changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Utils;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Garage;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Garage;
using Galralio.Core.Models.RestResponses.Garage;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Parameters.Garage;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Navigation.Results.Garage;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Network;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Controls;
using Galralio.Core.ViewModels.Controls.Items;
using Galralio.Core.ViewModels.Garage.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Garage;

public class ExpensesPageViewModel : BasePageViewModel<ExpensesPageNavigationParameter, NavigationResult<bool>>
{
    private readonly IGarageManager _garageManager;
    private readonly IDialogsService _dialogsService;
    private readonly INetworkService _networkService;

    [Reactive]
    public string CancelLastActionText { get; private set; }

    /// <summary>
    /// Holds the car being shown. LoadData replaces it with a freshly fetched copy, so totals and
    /// category labels always read the latest data. While it is null, every loader returns at once.
    /// </summary>
    private ExpensesPageNavigationParameter _parameter;
    /// <summary>
    /// Sent back to the caller as the page result. Adding a cost or picking any action from a
    /// history item's sheet sets it to true.
    /// </summary>
    private bool _changed;
    /// <summary>
    /// Each pending delete gets its own source. A newer delete, an undo or the page disappearing
    /// cancels it, which ends the delete's timeout early.
    /// </summary>
    private CancellationTokenSource _lastActionCancel = new();
    /// <summary>
    /// Tells an undo apart from other cancellations of the delete wait. Only an undo sets it before
    /// cancelling, so only an undo stops the server delete.
    /// </summary>
    private bool _isCancelledLastAction;
    /// <summary>
    /// The last category applied, so LoadData can rebuild the same view after a change.
    /// </summary>
    private SelectableItemVm _selectableItem;
    private bool _isGoingForward = true;

    public ExpensesPageViewModel(IGarageManager garageManager,
        IDialogsService dialogsService,
        INetworkService networkService)
    {
        _garageManager = garageManager;
        _dialogsService = dialogsService;
        _networkService = networkService;

        // The 500 ms debounce drops repeated taps on the undo bar and the add button.
        CancelLastActionCommand = this.CreateCommandFromAction(CancelLastAction, debounceMs: 500);
        AddNewExpenseCommand = this.CreateCommandFromTask(AddNewExpenseAsync, debounceMs: 500);

        // Setup is deferred until the page first appears, because Prepare has supplied the
        // parameter by then and the toggle can be built from it.
        IsFirstAppearingObservable
            .Where(o => o)
            .SubscribeAsync(async _ =>
            {
                await ChangeCategoryItem();
                
                // This subscription is attached only after ChangeCategoryItem has created
                // Categories, so there is an instance to observe.
                Categories
                    .WhenAnyValue(o => o.SelectedItem!)
                    .SubscribeAsync(async item =>
                    {
                        await SelectCategory(item);
                    })
                    .DisposeWith(SubscriptionDisposables);
            })
            .DisposeWith(SubscriptionDisposables);
    }

    public ICommand AddNewExpenseCommand { get; }
    public ICommand CancelLastActionCommand { get; }

    [Reactive]
    public ToggleControlViewModel Categories { get; private set; }

    [Reactive]
    public string AllExpensesForCategoryText { get; private set; }

    [Reactive]
    public string TotalCostBreakdown { get; private set; }

    [Reactive]
    public ExpenseHistoryBlockViewModel[] History { get; private set; }

    public override void Prepare(ExpensesPageNavigationParameter parameter)
    {
        _parameter = parameter;
    }

    public override void ViewDisappearing()
    {
        // Ends any pending delete wait early. Unless the user undid it, the delete is still sent,
        // because the server call does not use this token.
        _lastActionCancel.Cancel();

        if (!_isGoingForward)
        {
            SetChangedResult();
            CloseAsync().FireAndForget();
        }

        base.ViewDisappearing();
    }

    protected override Task CloseAsync()
    {
        // Records the result before the base close runs, so the caller receives the current value
        // of _changed.
        SetResult();
        return base.CloseAsync();
    }

    private void SetChangedResult()
    {
        _changed = true;
        SetResult();
    }

    private void SetResult()
    {
        SetResult(new NavigationResult<bool>(_changed));
    }

    private void CancelLastAction()
    {
        // The flag must be set before Cancel. The delete that wakes up checks it to decide whether
        // to restore the row instead of sending the delete.
        _isCancelledLastAction = true;
        _lastActionCancel.Cancel();
        CancelLastActionText = string.Empty;
    }

    private async Task AddNewExpenseAsync()
    {
        // Nothing happens without a parameter or a network connection.
        if (_parameter == null
            || !await _networkService.CheckConnection())
            return;

        var navigationParameter = new MyCarPageNavigationParameter
        {
            GarageCarId = _parameter.GarageCar.Id
        };

        ClickstreamProvider.Instance.Send(new Dorvira.Clickstream.Generated.Events.LorvitraMyAutoOpenAddExpensesV1(
            "expenses",
            _parameter.GarageCar.Id));

        var changed = await NavigationManager.ShowMyCarAddNewExpensesPageAsync(navigationParameter);
        // Any non-null result from the add page counts as a change and triggers a reload.
        if (changed != null)
        {
            _changed = true;

            await LoadData();
        }
    }

    private async Task ChangeCategoryItem()
    {
        if (_parameter == null)
            return;

        // The first entry is the catch-all and matches no cost label. For example, labels A and B
        // give the list [first entry, A, B]. The parameter's selected category is preselected if
        // given, otherwise the first entry.
        var categories = new List<string> { "Все" };
        var labels = _parameter.GarageCar.Expenses?.AllCosts.Select(o => o.Label).ToArray();
        if (labels != null)
            categories.AddRange(labels);

        var itemName = _parameter.SelectedCategory?.Label ?? categories[0];
        Categories = new ToggleControlViewModel<string>(string.Empty, categories, itemName);

        await SelectCategory(Categories.SelectedItem);
    }

    private async Task SelectCategory(SelectableItemVm? item)
    {
        if (_parameter == null || item == null)
            return;

        _selectableItem = item;

        // Categories are matched by label. An item with no matching cost, such as the first entry,
        // shows the car's grand total and the full history instead.
        var category = _parameter?.GarageCar.Expenses?.AllCosts?.FirstOrDefault(o =>
            o.Label == item.DisplayName);

        if (category == null)
        {
            var totalExpenses = ConstUtils.CalculateTotalExpenses(_parameter.GarageCar);
            AllExpensesForCategoryText = totalExpenses.ToPrice();
            TotalCostBreakdown = "Итого на этот автомобиль".ToLower();

            await GetCostHistoryAsync();
        }
        else
        {
            AllExpensesForCategoryText = category.Amount.ToPrice();
            TotalCostBreakdown = category.TotalText;

            await GetCostHistoryAsync(category.Id);
        }
    }

    /// <summary>
    /// A null costId requests history for every category.
    /// </summary>
    private async Task GetCostHistoryAsync(int? costId = default)
    {
        var car = _parameter?.GarageCar;
        if (car == null)
            return;

        var costs = await _garageManager.GetCostHistoryAsync(car.Id, costId);
        // Costs are grouped by calendar day, newest day first, and each group becomes one block.
        // For example, three costs on two days give two blocks. Within a day the manager's order
        // is kept.
        var groupsByDate = costs.GroupBy(a => a.Date.Date).OrderByDescending(g => g.Key);

        var items = new List<ExpenseHistoryBlockViewModel>();

        foreach (var group in groupsByDate)
        {
            var block = group.Select(item =>
            {
                var listItem = new ListItemViewModel(OpenExpenseHistoryItemViewModelAsync)
                {
                    Title = item.Label,
                    Subtitle = _parameter?.GarageCar.Expenses?.AllCosts?.FirstOrDefault(o => o.Id == item.CategoryId)?.Label ?? string.Empty,
                    RightSubtitle = item.Amount.ToPrice(),
                    RightValue = item.Amount,
                    Id = item.Id
                };

                return listItem;
            }).ToList();

            var viewModel = new ExpenseHistoryBlockViewModel
            {
                Title = group.Key.FormatDateWithShortMonth()
            };
            viewModel.Items.ReplaceWith(block);

            items.Add(viewModel);
        }

        History = items.ToArray();
    }

    private async Task OpenExpenseHistoryItemViewModelAsync(ListItemViewModel item)
    {
        var actions = new[]
        {
            new ActionItem { Name = "Изменить сумму" },
            new ActionItem { Name = "Переместить в другую категорию" },
            new ActionItem { Name = "Удалить", IsDestructive = true },
        };

        var sheetPageParameter = new ActionSheetBackdropPageNavigationParameter { Actions = actions };
        var action = await NavigationManager.ShowActionSheetBackdropPageAsync(sheetPageParameter);
        // Cases match on the action name, so these strings must stay identical to the names in the
        // actions array above.
        switch (action?.Name)
        {
            case "Изменить сумму":
                await EditExpenseAsync(item);
                break;
            case "Удалить":
                await RemoveExpenseAsync(item);
                break;
            case "Переместить в другую категорию":
                await MoveToAnotherCategoryAsync(item);
                break;
        }

        // ORs rather than overwrites: dismissing the sheet without an action keeps earlier edits
        // reported as changes.
        _changed |= action != null;
    }

    private async Task EditExpenseAsync(ListItemViewModel item)
    {
        var changeExpenseResult = await NavigationManager.ShowChangeExpensePageAsync(item.RightValue);
        // Stops when the page is dismissed, the amount is unchanged, or the item has no id. A
        // failed update also shows no toast and does no reload.
        if (changeExpenseResult == null || changeExpenseResult.Amount == item.RightValue ||
            item.Id == null)
            return;

        var request = new GarageCarUpdateCostDto
        {
            CostId = item.Id.Value,
            Amount = changeExpenseResult.Amount
        };

        var editResult = await _garageManager.UpdateCostAsync(request);
        if (!editResult)
            return;

        _dialogsService.Toast("Сумма изменена");

        await LoadData();
    }

    private async Task RemoveExpenseAsync(ListItemViewModel item)
    {
        if (History == null)
            return;

        // The row is removed locally first. The server delete is sent only after the undo timeout
        // passes without an undo.
        foreach (var blockViewModel in History)
        {
            if (blockViewModel.Items.Contains(item))
            {
                blockViewModel.Items.Remove(item);
            }
        }

        CancelLastActionText = $"{item.RightSubtitle} — трата удалена";
        // Cancelling the previous source cuts short an earlier delete's wait, so that delete is
        // sent at once. This new delete then owns the undo bar.
        _lastActionCancel.Cancel();
        _lastActionCancel = new CancellationTokenSource();
        _isCancelledLastAction = false;
        // Local copies let the code after the wait check whether a newer delete has replaced the
        // shared source in the meantime.
        var actionCancel = _lastActionCancel;
        var ct = _lastActionCancel.Token;

        try
        {
            await Task.Delay(Constants.CancelActionTimeout, ct);
        }
        catch (TaskCanceledException)
        {
            // do nothing
        }

        // A delete superseded by a newer one leaves the newer undo bar and history untouched.
        var isLatestAction = actionCancel == _lastActionCancel;
        if (ct.IsCancellationRequested && _isCancelledLastAction && isLatestAction)
        {
            // Undo reloads the car and rebuilds the history for the current category, which brings
            // the locally removed row back and counts an earlier delete that was already sent.
            await LoadData();
            return;
        }

        if (isLatestAction)
            CancelLastActionText = string.Empty;

        // CancellationToken.None lets the request finish even though ct may be cancelled by the
        // page disappearing. On failure or a missing id the row stays removed locally until the
        // next reload.
        if (item.Id == null || !await _garageManager.DeleteCostAsync(item.Id.Value, ct: CancellationToken.None))
            return;

        // Only the newest delete reloads, so a burst of deletes triggers a single rebuild.
        if (isLatestAction)
            await LoadData();
    }

    private async Task MoveToAnotherCategoryAsync(ListItemViewModel item)
    {
        var garageCar = _parameter?.GarageCar;
        if (garageCar == null)
            return;

        var navigationParameter = new MoveToAnotherCategoryPageNavigationParameter
        {
            GarageCar = garageCar,
            CategoryName = item.Subtitle
        };

        var viewModelResult = await NavigationManager.ShowMoveToAnotherCategoryPageAsync(navigationParameter);

        var categoryName = viewModelResult?.CategoryName;
        // Returns if the picker was dismissed or gave an empty name.
        if (string.IsNullOrEmpty(categoryName))
            return;

        // The chosen name is turned into a category id through the car's data. If the name is
        // unknown, nothing is sent.
        var newCategoryId = garageCar.GetGarageCarCostCategoryId(categoryName);

        if (newCategoryId == null || item.Id == null)
            return;

        var request = new GarageCarUpdateCostDto
        {
            CostId = item.Id.Value,
            CategoryId = newCategoryId.Value,
        };

        await _garageManager.UpdateCostAsync(request);
        _dialogsService.Toast($"{item.RightSubtitle} —\u00A0 трата перемещена в категорию «{categoryName}»");

        await LoadData();
    }

    /// <summary>
    /// Refreshes the totals and history for the stored category. The toggle's entries, built on
    /// first appearance, are not rebuilt.
    /// </summary>
    private async Task LoadData()
    {
        if (_parameter == null)
            return;

        var data = await _garageManager.GetByIdAsync(_parameter.GarageCar.Id);
        // If the fetch returns nothing, the current parameter and view stay as they are.
        if (data == null)
            return;

        _parameter = new ExpensesPageNavigationParameter(data);
        await SelectCategory(_selectableItem);
    }
}
