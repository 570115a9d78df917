/*
 * Builds the list of goal types the user can still create, for the first step of creating a goal.
 * When the page is opened by URI, Prepare(UriNavigationParameter) runs FillDataCommand, and that
 * runs LoadGoalsAsync. LoadGoalsAsync checks a feature toggle, fetches the user's goals and keeps
 * the Active and Completed ones. If it finds both goal types, it closes the page and opens the
 * goals list. Otherwise it passes at most one goal per type to Prepare(GoalsNavigationParameter),
 * which sets ActionTitle, Goals and IsShowWarning. Closing reports an empty NavigationResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Garage;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Parameters.Garage;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Platform;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Garage.Items;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Garage.MyGoals;

public class MyGoalCreateStepOnePageViewModel : BasePageViewModel<GoalsNavigationParameter, NavigationResult<Unit>>
{
    private readonly IGarageManager _garageManager;
    private readonly IPlatformDateTimeHelper _dateTimeHelper;

    /// <summary>
    /// Holds the goals last passed to Prepare(GoalsNavigationParameter). It is read only inside
    /// that method.
    /// </summary>
    private GoalItem[]? _goals;
    public MyGoalCreateStepOnePageViewModel(IGarageManager garageManager, IPlatformDateTimeHelper dateTimeHelper)
    {
        _garageManager = garageManager;
        _dateTimeHelper = dateTimeHelper;
        // Wrapping LoadGoalsAsync in a command lets the synchronous Prepare overload start the
        // load without awaiting it.
        FillDataCommand = this.CreateCommandFromTask(LoadGoalsAsync);
    }

    private ICommand FillDataCommand { get; }

    [Reactive]
    public string ActionTitle { get; private set; } = null!;

    [Reactive]
    public GoalCreateItem[] Goals { get; private set; } = null!;

    [Reactive]
    public bool IsShowWarning { get; private set; }
    /// <summary>
    /// A page opened by URI gets no goals from its caller, so it loads them itself and later feeds
    /// them back through the other Prepare overload.
    /// </summary>
    public override void Prepare(UriNavigationParameter? param)
    {
        FillDataCommand.InvokeCommand();
    }

    public override void Prepare(GoalsNavigationParameter parameter)
    {
        _goals = parameter.Goals;

        List<GoalCreateItem> items = new();

        // With no existing goals, both types are offered, financial first and then sales.
        // IsShowWarning is not touched on this path.
        if (_goals.IsNullOrEmpty())
        {
            ActionTitle = "Выберите тип цели";
            items.Add(
                CreateGoal(
                    "Цель в рублях",
                    "Например, заработать 1\u00A0млн\u00A0₽ за\u00A0неделю",
                    GoalType.Financial));
            items.Add(
                CreateGoal(
                    "Цель по объёму продаж",
                    "Например, продать 15\u00A0авто за месяц"));

            Goals = items.VerifyToArray();

            return;
        }

        ActionTitle = "Добавьте цель";

        // The warning is raised whenever at least one goal already exists.
        IsShowWarning = true;
        // Each existing goal offers the opposite type. For example, one Sales goal yields a single
        // Financial item. Two goals of the same type passed straight in yield two identical items;
        // LoadGoalsAsync avoids this by grouping by type first.
        foreach (var goal in _goals!)
        {
            switch (goal.GoalType)
            {
                case GoalType.Financial:
                    items.Add(
                        CreateGoal("Цель по объёму продаж", "Например, продать 15\u00A0авто за месяц"));
                    break;
                case GoalType.Sales:
                    items.Add(
                        CreateGoal("Цель в рублях", "Например, заработать 1\u00A0млн\u00A0₽ за\u00A0неделю",
                            GoalType.Financial));
                    break;
                default:
                    // Any goal type other than Financial or Sales stops the page with an
                    // exception.
                    throw new ArgumentOutOfRangeException();
            }
        }

        Goals = items.VerifyToArray();
    }

    /// <summary>
    /// The result is set before the base close runs, so the caller always receives an empty result
    /// on close.
    /// </summary>
    protected override Task CloseAsync()
    {
        SetResult(new NavigationResult<Unit>(default));
        return base.CloseAsync();
    }

    /// <summary>
    /// The defaults describe a sales goal; callers pass GoalType.Financial together with the
    /// financial texts to get the other kind.
    /// </summary>
    private GoalCreateItem CreateGoal(
        string title = "Цель по объёму продаж",
        string text = "Например, продать 15\u00A0авто за месяц",
        GoalType goalType = GoalType.Sales)
    {
        return new GoalCreateItem(title, text, goalType);
    }

    private async Task LoadGoalsAsync()
    {
        // With the toggle off, nothing is loaded and Goals and ActionTitle keep their unset
        // initial values.
        if (SettingsService.UserInfo.FeatureToggle("my_auto_goals", defaultValue: false) is false)
            return;

        var goalResponse = await _garageManager.GetListGoalsAsync();
        if (goalResponse is null)
            return;

        List<GoalItem> items = new();

        if (goalResponse.Financial.NotNullAndAny())
        {
            // Only Active or Completed goals count as taken; goals in any other status leave their
            // type free to create.
            GoalItem[] financial = goalResponse.Financial!
                .Where(o => o.Status is Enums.GarageGoalStatus.Active or Enums.GarageGoalStatus.Completed)
                .Select(o => new GoalItem(_garageManager, _dateTimeHelper, financialGoal: o))
                .ToArray() ?? [];
            items.AddRange(financial);
        }

        if (goalResponse.Sales.NotNullAndAny())
        {
            GoalItem[] sales = goalResponse.Sales!
                .Where(o => o.Status is Enums.GarageGoalStatus.Active or Enums.GarageGoalStatus.Completed)
                .Select(o => new GoalItem(_garageManager, _dateTimeHelper, salesGoal: o))
                .ToArray() ?? [];
            items.AddRange(sales);
        }

        // When both types are already taken, nothing is left to create and the user goes to the
        // goals list.
        if (items.Select(o => o.GoalType).Distinct().Count() == 2)
        {
            // The page closes itself first, and then the goals list is opened in its place.
            await CloseAsync();
            await NavigationManager.ShowMyGoalsPageAsync();
        }
        else
        {
            // Grouping by type keeps the first goal of each type. When no goals are found, the
            // array is empty, so Prepare treats it as empty and offers both types.
            Prepare(new GoalsNavigationParameter() { Goals = items.GroupBy(o => o.GoalType).Select(g => g.First()).ToArray() });
        }
    }
}
