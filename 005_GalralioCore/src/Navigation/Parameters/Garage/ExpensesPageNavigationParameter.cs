/*
 * Navigation argument for a car's expenses, with an optional selected category that defaults to
 * null.
 */
using Galralio.Core.Models.Dto.Garage;
using Galralio.Core.Models.RestResponses.Garage;

namespace Galralio.Core.Navigation.Parameters.Garage
{
    public class ExpensesPageNavigationParameter : INavigationParameter
    {
        public ExpensesPageNavigationParameter(GarageCar garageCar, GarageCarCategoryResponseDto selectedCategory = null)
        {
            GarageCar = garageCar;
            // Expenses is read from the car once, at construction. A null garageCar throws a
            // NullReferenceException here.
            Expenses = garageCar.Expenses;
            SelectedCategory = selectedCategory;
        }

        public GarageCarCategoryResponseDto SelectedCategory { get; set; }
        public ExpensesContainer Expenses { get; set; }
        public GarageCar GarageCar { get; set; }
    }
}
