/*
 * Returns the name of the category chosen as the move target; null until set.
 */
namespace Galralio.Core.Navigation.Results.Garage;

public class MoveToAnotherCategoryPageViewModelResult
{
    public string CategoryName { get; set; }
}
