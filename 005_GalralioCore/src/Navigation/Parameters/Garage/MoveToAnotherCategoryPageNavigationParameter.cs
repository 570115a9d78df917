/*
 * Carries a category name and a garage car to a navigation target.
 */
using Galralio.Core.Models.Dto.Garage;

namespace Galralio.Core.Navigation.Parameters.Garage
{
    public class MoveToAnotherCategoryPageNavigationParameter
    {
        public string CategoryName { get; set; }
        public GarageCar GarageCar { get; set; }
    }
}
