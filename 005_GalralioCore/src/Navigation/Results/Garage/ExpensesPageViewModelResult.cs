/*
 * Returns the expenses container from the expenses page to its caller.
 */
using Galralio.Core.Models.Dto.Garage;

namespace Galralio.Core.Navigation.Results.Garage;

public class ExpensesPageViewModelResult
{
    public ExpensesContainer Expenses { get; set; }
}
