using Galralio.Core.Extensions;

namespace Galralio.Core.ViewModels.Garage.MyGoals
{
    public partial class MyGoalCreateStepTwoPageViewModel
    {
        /// <summary>
        /// The goal needs a positive whole number and a deadline; each missing part shows its error.
        /// </summary>
        private bool ValidateGoalInput()
        {
            var isValid = true;

            if (!int.TryParse(GoalEntity.Value?.GetDigitsOnly(), out var amount) || amount <= 0)
            {
                GoalError = UpdateErrorText("Укажите, сколько хотите заработать", "Укажите, сколько авто хотите продать");
                isValid = false;
            }

            if (DeadlineDate == null)
            {
                GoalDateError = UpdateErrorText("Выберите дату, к которой хотите достичь цели", "Выберите дату, к которой хотите достичь цели");
                isValid = false;
            }

            return isValid;
        }
    }
}
