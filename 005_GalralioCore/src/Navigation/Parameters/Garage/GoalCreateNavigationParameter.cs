/*
 * Navigation argument for creating or changing a goal: the goal item, plus an optional change
 * flag, amount and deadline.
 */
using System;
using Galralio.Core.ViewModels.Garage.Items;

namespace Galralio.Core.Navigation.Parameters.Garage
{
    public class GoalCreateNavigationParameter : INavigationParameter
    {
        public GoalCreateItem Goal { get; set; }
        public bool? IsChangeGoal { get; set; }
        public int? Amount { get; set; }
        public DateTime? DeadlineAt { get; set; }
    }
}
