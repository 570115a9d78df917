/*
 * Holds the title and message of a goal type offered for creation. Its command logs the chosen
 * type to clickstream analytics, then opens step two of goal creation with this item as the
 * navigation parameter.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Parameters.Garage;
using Galralio.Core.ViewModels.Base;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Garage.Items
{
    public class GoalCreateItem : BaseViewModel
    {
        public GoalCreateItem(string title, string message, GoalType goalType)
        {
            Title = title;
            Message = message;
            GoalType = goalType;

            ShowStepTwoCommand = this.CreateCommandFromTask(ShowStepTwoAsync);
        }

        public ICommand ShowStepTwoCommand { get; }

        [Reactive]
        public string Title { get; set; }

        [Reactive]
        public string Message { get; set; }

        public GoalType GoalType { get; set; }

        private async Task ShowStepTwoAsync()
        {
            // Any goal type other than Financial is reported as "car".
            string type = GoalType == GoalType.Financial ? "money" : "car";
            ClickstreamProvider.Instance.Send(new LorvitraGoalTypeSelectV0(type));

            // The item itself is passed on, so step two reads Title, Message and GoalType from it.
            var navigationParameter = new GoalCreateNavigationParameter
            {
                Goal = this,
            };

            await NavigationManager.ShowMyGoalCreateStepTwoPageAsync(navigationParameter);
        }
    }
}
