/*
 * Presents one garage goal, either a financial or a sales target, as bindable text, colors and
 * progress view models, and runs its menu actions. The constructor passes whichever goal DTO it
 * receives to CreateGoal. CreateGoal fills the display properties and, only for unfinished goals,
 * stores the deadline and target amount in private fields. The change, extend and update paths
 * later read those two fields, so a completed goal reaches them with no deadline and a zero
 * amount. A successful delete or update, and the return from the goals page, call the optional
 * updateGoal callback so the owner can reload.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Garage;
using Galralio.Core.Models;
using Galralio.Core.Models.RestResponses.Garage.Goals;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Parameters.Garage;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Platform;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Controls;
using Galralio.Core.ViewModels.Subscriptions.Items;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Garage.Items
{
    public class GoalItem : BaseViewModel
    {
        private readonly IPlatformDateTimeHelper _dateTimeHelper;
        private readonly IGarageManager _garageManager;
        private readonly Func<Task> _updateGoal;
        /// <summary>
        /// Set only for goals that are not completed and stays null otherwise, which makes
        /// ExtendTermGoal return without showing anything.
        /// </summary>
        private DateTime? _deadline;
        /// <summary>
        /// Target amount, in rubles or cars depending on GoalType, reused as the amount in update
        /// requests; it stays 0 for completed goals.
        /// </summary>
        private int _amount;

        /// <summary>
        /// Both goal arguments are optional. If both are passed, the sales call runs second and
        /// overwrites the shared properties. If neither is passed, the display properties keep
        /// their defaults.
        /// </summary>
        public GoalItem(IGarageManager garageManager,
            IPlatformDateTimeHelper dateTimeHelper,
            GarageFinancialGoalInfo financialGoal = null,
            GarageSalesGoalInfo salesGoal = null,
            Func<Task> updateGoal = null,
            bool onlyOneCompletedGoals = false)
        {
            _garageManager = garageManager;
            _updateGoal = updateGoal;
            _dateTimeHelper = dateTimeHelper;

            if (financialGoal != null)
            {
                CreateGoal(financialGoal.Id,
                    "Заработать {0} ₽",
                    "Осталось заработать ещё {0} {1}",
                    financialGoal.TargetAmount,
                    financialGoal.RemainingAmount,
                    financialGoal.EarnedAmount,
                    financialGoal.DeadlineAt,
                    financialGoal.RemainDays,
                    GoalType.Financial,
                    financialGoal.Status,
                    "₽",
                    financialGoal.CompletedInDays,
                    onlyOneCompletedGoals);
            }

            if (salesGoal != null)
            {
                CreateGoal(salesGoal.Id,
                    "Продать {0} авто",
                    "Осталось продать еще {0} {1}",
                    salesGoal.TargetCarsAmount,
                    salesGoal.RemainingSoldCarsAmount,
                    salesGoal.SoldCarsAmount,
                    salesGoal.DeadlineAt,
                    salesGoal.RemainDays,
                    GoalType.Sales,
                    salesGoal.Status,
                    "авто",
                    salesGoal.CompletedInDays,
                    onlyOneCompletedGoals);
            }

            MoreCommand = this.CreateCommandFromTask(MoreActionAsync, debounceMs: 500);
            // The command target is fixed here from the IsCompletedGoal value CreateGoal left
            // behind: completed goals open the change flow and others the extend-term sheet. A
            // later change to IsCompletedGoal does not swap it.
            ActionCommand = this.CreateCommandFromTask(IsCompletedGoal ? ChangeGoalAsync : ExtendTermGoal, debounceMs: 500);
            ShowMyGoalsCommand = this.CreateCommandFromTask(ShowMyGoalsAsync, debounceMs: 500);
        }

        public ICommand MoreCommand { get; }
        public ICommand ActionCommand { get; }
        public ICommand ShowMyGoalsCommand { get; }

        [Reactive] public string GoalTitle { get; set; }
        [Reactive] public string RemainingToGoal { get; set; }
        [Reactive] public string DaysLeft { get; set; }
        [Reactive] public string DeadlineHasExpired { get; set; }
        [Reactive] public bool IsDeadlineExpired { get; private set; }
        [Reactive] public Color DaysLeftColor { get; private set; }
        [Reactive] public ProgressItemViewModel ProgressItem { get; private set; }
        [Reactive] public ProgressVerticalItemViewModel ProgressVerticalItem { get; private set; }
        [Reactive] public string CompletedInDays { get; private set; }
        public GoalType GoalType { get; private set; }
        public GarageGoalStatus Status { get; private set; }
        public int GoalId { get; private set; }
        [Reactive] public bool IsCompletedGoal { get; private set; }
        [Reactive] public string ButtonText { get; private set; }

        /// <summary>
        /// Fills the view state from one goal's values. The title format takes the formatted
        /// target, and the remaining format takes the formatted remaining amount and the currency
        /// or unit label.
        /// </summary>
        private void CreateGoal(int id,
            string goalTitleFormat,
            string remainingToGoalFormat,
            int targetAmount,
            int remainingAmount,
            int earnedAmount,
            DateTime deadline,
            int? remainingDays,
            GoalType goalType,
            GarageGoalStatus status,
            string currency,
            int? completedInDays,
            bool onlyOneCompletedGoals)
        {
            GoalId = id;
            Status = status;
            GoalTitle = string.Format(goalTitleFormat, targetAmount.ToPrice(addCurrencySymbol: false));

            // The vertical progress view is built for every goal, completed ones included.
            ProgressVerticalItem = new ProgressVerticalItemViewModel(targetAmount, earnedAmount, 34);
            GoalType = goalType;
            // A non-null completion period marks the goal as achieved. Only the completion text,
            // the flag, the button label and the vertical progress are set, and the method returns
            // before the deadline and amount are stored.
            if (completedInDays != null)
            {
                CompletedInDays = $"Достигли цели за {Math.Abs(completedInDays.Value).ToDaysDeclension()}";
                IsCompletedGoal = true;
                // For completed goals this flag carries onlyOneCompletedGoals instead of the
                // result of a deadline check.
                IsDeadlineExpired = onlyOneCompletedGoals;
                ButtonText = "Поставить новую цель";
                return;
            }

            _deadline = deadline;
            _amount = targetAmount;

            // This is a lifted comparison, so a null remainingDays yields false: the goal counts
            // as not expired and the days texts below are skipped.
            IsDeadlineExpired = remainingDays < 0;
            RemainingToGoal = string.Format(
                IsDeadlineExpired ? "Срок истёк. Осталось ещё {0} {1}" : remainingToGoalFormat, 
                remainingAmount.ToPrice(addCurrencySymbol: false), 
                currency);

            if (remainingDays.HasValue)
            {
                // Built from the deadline's day number and month text, so a deadline on 5 March
                // gives the prefix, 5 and the month word. It is reused in lowercase in
                // DeadlineHasExpired.
                var remainDataString = $"{"До"} {deadline.Day} {deadline.Month.GetStringForMonth(true)}";

                // Negative remaining days mean the deadline has passed: -3 becomes the declined
                // form of 3 days plus the "ago" suffix, while a positive 4 is shown as 4 days.
                string deadlineString = IsDeadlineExpired
                    ? $"{Math.Abs(remainingDays.Value).ToDaysDeclension()} назад"
                    : remainingDays.Value.ToDaysDeclension();

                DaysLeft = $"{remainDataString} · {deadlineString}";
                DaysLeftColor = IsDeadlineExpired ? CoreColors.TextDanger : CoreColors.TextSecondary;
                DeadlineHasExpired = IsDeadlineExpired
                    ? $"Срок истёк. Не хватило {remainingAmount.ToPrice(addCurrencySymbol: false)} {currency}"
                    : $"Осталось {remainingAmount.ToPrice(addCurrencySymbol: false)} {currency} {remainDataString.ToLower()}";
            }

            // The horizontal progress bar exists only for unfinished goals.
            ProgressItem = new ProgressItemViewModel(targetAmount, earnedAmount)
            {
                BackgroundColor = CoreColors.BgBaseSuccess,
                ProgressViewedColor = CoreColors.TextSuccess,
            };

            ButtonText = "Продлить срок";
        }

        /// <summary>
        /// Shows an action sheet with change and delete entries and dispatches on the chosen name.
        /// A dismissed sheet gives null and nothing runs. The case labels must match the ActionItem
        /// names exactly.
        /// </summary>
        private async Task MoreActionAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraGoalSettingsV0());

            var commandSelect = await NavigationManager.ShowActionSheetBackdropPageAsync(
                new ActionSheetBackdropPageNavigationParameter
                {
                    Actions = new[]
                    {
                        new ActionItem { Name = "Изменить цель" },
                        new ActionItem { Name = "Удалить", IsDestructive = true },
                    },
                });

            switch (commandSelect?.Name)
            {
                case "Изменить цель": await ChangeGoalAsync(); break;
                case "Удалить": await RemoveGoalAsync(); break;
            }
        }

        private async Task ChangeGoalAsync()
        {
            // Completed goals log an add-new event, and active goals log a change event from the
            // settings popup.
            if (IsCompletedGoal)
            {
                ClickstreamProvider.Instance.Send(new LorvitraGoalAddNewV0("button"));
            }
            else
            {
                SendAnalytics("change");
            }

            // Opens the second creation step prefilled with the stored values. For a completed
            // goal, _deadline is null and _amount is 0, so both DeadlineAt and Amount go through
            // as null.
            await NavigationManager.ShowMyGoalCreateStepTwoPageAsync(new GoalCreateNavigationParameter
            {
                Goal = GoalType == GoalType.Financial
                    ? CreateGoal("Цель в рублях", "Например, заработать 1\u00A0млн\u00A0₽ за\u00A0неделю", GoalType.Financial)
                    : CreateGoal(),
                IsChangeGoal = IsCompletedGoal is false or true && Status is not GarageGoalStatus.Completed,
                DeadlineAt = _deadline,
                Amount = _amount == default ? null : _amount,
            });

            // Runs only after the creation page task completes, so the owner reloads with the
            // edited goal.
            if (_updateGoal != null)
            {
                await _updateGoal();
            }
        }

        /// <summary>
        /// The default arguments describe the sales template; the financial branch above passes its
        /// own title, hint and type.
        /// </summary>
        private GoalCreateItem CreateGoal(
            string title = "Цель по объёму продаж",
            string text = "Например, продать 15\u00A0авто за месяц",
            GoalType goalType = GoalType.Sales)
        {
            return new GoalCreateItem(title, text, goalType);
        }

        /// <summary>
        /// Asks for confirmation first, and declining runs a completed task that leaves the goal in
        /// place. Confirming deletes the goal. If that fails, a non-null answer from the try-again
        /// page repeats the delete once, and the result of the second attempt is not checked.
        /// </summary>
        private async Task RemoveGoalAsync()
        {
            SendAnalytics("remove");

            await NavigationManager.ShowPopupPageAsync(new MessageButtonBackdropPageNavigationParameter(
                analyticKey: "my_cars_goal_delete_item",
                title: "Точно хотите удалить?",
                message: "Цель нельзя будет восстановить, только поставить заново.",
                primaryText: "Да, удалить",
                primaryAction: async () =>
                {
                    if (!await DeleteGoalAsync())
                    {
                        var isTryAgain = await NavigationManager.ShowTryAgainPageAsync(
                            title: "Не получилось удалить цель",
                            message: "Попробуйте ещё раз или\u00A0загляните позже.",
                            analyticKey: "remove"
                        );

                        if (isTryAgain is not null)
                        {
                            await DeleteGoalAsync();
                        }
                    }
                },
                secondaryText: "Нет, оставить",
                secondaryAction: () => Task.CompletedTask,
                secondaryTextButtonColor: CoreColors.BgControlMasterPrimary,
                primaryTextButtonColor: CoreColors.TextInverse,
                overlayBackgroundColor: CoreColors.BgBaseSurface,
                secondaryButtonColor: CoreColors.BgControlDefault));
        }

        /// <summary>
        /// Deletes by GoalId and calls the owner refresh only when the manager reports success.
        /// </summary>
        private async Task<bool> DeleteGoalAsync()
        {
            var result = await _garageManager.DeleteGoalAsync(GoalId);
            if (result)
            {
                _updateGoal?.Invoke();
            }
            return result;
        }

        /// <summary>
        /// Returns at once when no dialog service is registered or the goal has no stored deadline,
        /// as with completed goals. Each option computes the new date from the stored deadline. One
        /// week adds 7 days. One month uses AddMonths, which clamps to the month's last day, so 31
        /// January becomes 28 or 29 February.
        /// </summary>
        private Task ExtendTermGoal()
        {
            var Dialogs = BaseCompositionRoot.Container.Resolve<IDialogsService>();
            if (Dialogs is null || !_deadline.HasValue)
            {
                return Task.CompletedTask;
            }

            ClickstreamProvider.Instance.Send(new LorvitraGoalExtendV0());

            var actions = new[]
            {
                new KeyValuePair<string, Func<Task>>("На 1 неделю", async () =>
                {
                    SendGoalExtentionAnalytics("one_week");
                    await UpdateGoalAsync(_deadline.Value.AddDays(7));
                }),
                new KeyValuePair<string, Func<Task>>("На 1 месяц", async () =>
                {
                    SendGoalExtentionAnalytics("one_month");
                    await UpdateGoalAsync(_deadline.Value.AddMonths(1));
                }),
                new KeyValuePair<string, Func<Task>>("Выбрать другой срок", async () =>
                {
                    SendGoalExtentionAnalytics("other");
                    await SelectDeadlineDateAsync();
                })
            };

            Dialogs.ActionSheetAsync("Продлить срок", "Отменить", actions);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sends the new deadline together with the stored target amount, choosing the financial or
        /// sales endpoint by GoalType. A null response counts as a failure.
        /// </summary>
        private async Task UpdateGoalAsync(DateTime deadlineNew)
        {
            if (GoalType == GoalType.Financial)
            {
                var financialGarageResult = await _garageManager.UpdateFinancialGoalAsync(new GarageFinancialGoalDto
                {
                    DeadlineAt = deadlineNew,
                    Amount = _amount,
                });

                await ProcessingTheResultAfterUpdate(financialGarageResult is null, deadlineNew);
            }
            else
            {
                var resultGarageResult = await _garageManager.UpdateSalesGoalAsync(new GarageSalesGoalDto
                {
                    DeadlineAt = deadlineNew,
                    CarsAmount = _amount,
                });

                await ProcessingTheResultAfterUpdate(resultGarageResult is null, deadlineNew);
            }
        }

        /// <summary>
        /// isRetry is true when the update failed. On success the owner is refreshed. On failure
        /// the try-again page is shown, and a non-null answer calls UpdateGoalAsync again with the
        /// same date, so retries repeat as long as the user keeps choosing to retry.
        /// </summary>
        private async Task ProcessingTheResultAfterUpdate(bool isRetry, DateTime deadlineNew)
        {
            if (!isRetry)
            {
                _updateGoal?.Invoke();
                return;
            }

            var result = await NavigationManager.ShowTryAgainPageAsync(
                "Не получилось обновить цель", "Попробуйте ещё раз или\u00A0загляните позже.", "update");
            if (result is not null)
            {
                await UpdateGoalAsync(deadlineNew);
            }
        }

        /// <summary>
        /// Opens a date picker preselected with the current deadline. A missing time service or a
        /// cancelled pick, which returns no value, leaves the goal unchanged.
        /// </summary>
        private async Task SelectDeadlineDateAsync()
        {
            var timeService = BaseCompositionRoot.Container.Resolve<ITimeService>();
            if (timeService is null)
            {
                return;
            }

            var minDate = timeService.Now.DateTime; // выбираешь с сегодняшней даты
            var maxDate = minDate.AddYears(5); // по +5 лет

            var data = await NavigationManager.ShowSelectDatePopupPageAsync(_dateTimeHelper, _deadline, minDate, maxDate);
            if (!data.HasValue)
            {
                return;
            }

            await UpdateGoalAsync(data.Value);
        }

        /// <summary>
        /// Refreshes through the callback after the goals page task completes, because goals may
        /// have been edited there.
        /// </summary>
        private async Task ShowMyGoalsAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraGoalGotoMygoalV0("my_auto_page"));

            await NavigationManager.ShowMyGoalsPageAsync();
            _updateGoal?.Invoke();
        }

        private void SendAnalytics(string action)
        {
            ClickstreamProvider.Instance.Send(new LorvitraGoalPopupSettingsV0(action));
        }

        private void SendGoalExtentionAnalytics(string analyticKey)
        {
            ClickstreamProvider.Instance.Send(new LorvitraGoalExtentionSelectV0(analyticKey));
        }
    }
}
