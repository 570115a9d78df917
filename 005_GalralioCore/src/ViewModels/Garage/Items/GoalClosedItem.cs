/*
 * Builds the display text for a finished garage goal, either financial or sales, from its target
 * and dates. The constructor formats the title from a template filled with the target number. It
 * also formats the creation and completion dates and the day count when all three are known.
 */
using System;
using Galralio.Core.Extensions;
using Galralio.Core.Models.RestResponses.Garage;
using Galralio.Core.Models.RestResponses.Garage.Goals;
using Galralio.Core.ViewModels.Base;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Garage.Items
{
    public class GoalClosedItem : BaseViewModel
    {
        public GoalClosedItem(GarageFinancialGoalInfo financialGoal = null, GarageSalesGoalInfo salesGoal = null)
        {
            // If both goals are passed, the sales goal runs second and overwrites the title and
            // dates of the financial one.
            if (financialGoal != null)
                CreateGoal("Заработать {0} ₽", financialGoal.TargetAmount, financialGoal.CreatedAt, financialGoal.CompletedAt, financialGoal.CompletedInDays);

            if (salesGoal != null)
                CreateGoal("Продать {0} авто", salesGoal.TargetCarsAmount, salesGoal.CreatedAt, salesGoal.CompletedAt, salesGoal.CompletedInDays);
        }

        [Reactive]
        public string GoalTitle { get; set; }

        [Reactive]
        public string CompletedInDays { get; private set; }

        [Reactive]
        public string CreationCompletionDates { get; private set; }

        private void CreateGoal(string goalTitleFormat, int targetAmount, DateTime? createdAt, DateTime? completedAt, int? completedInDays)
        {
            GoalTitle = string.Format(goalTitleFormat, targetAmount.ToPrice(addCurrencySymbol: false));

            // With any date or the day count missing, only the title is set and the other two
            // properties stay null.
            if (createdAt == null || completedAt == null || completedInDays == null)
                return;

            var createDate = createdAt.GetValueOrDefault();
            var completeDate = completedAt.GetValueOrDefault();

            // Within one year the start shows only day and month name, e.g. 3 March to 10 May of
            // one year; across years both ends carry the full date.
            string dates = createDate.Year == completeDate.Year ? $"{createDate.Day} {createDate.Month.GetStringForMonth(true)}" : createDate.FormatDateTimeToDayFullMonthYear();
            CreationCompletionDates = $"{dates} — {completeDate.FormatDateTimeToDayFullMonthYear()}";
            // Math.Abs makes a negative stored day count display as a positive duration.
            CompletedInDays = $"Достигли цели за {Math.Abs(completedInDays.GetValueOrDefault()).ToDaysDeclension()}";
        }
    }
}
