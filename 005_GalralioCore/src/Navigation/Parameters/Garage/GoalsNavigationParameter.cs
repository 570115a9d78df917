/*
 * Passes an array of goal items to a navigation target.
 */
using Galralio.Core.ViewModels.Garage.Items;

namespace Galralio.Core.Navigation.Parameters.Garage
{
    public class GoalsNavigationParameter : INavigationParameter
    {
        public GoalItem[] Goals { get; set; }
    }
}
