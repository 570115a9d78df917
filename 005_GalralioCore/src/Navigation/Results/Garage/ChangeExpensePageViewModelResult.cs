/*
 * Returns the changed expense amount as a whole number, zero when never set.
 */
namespace Galralio.Core.Navigation.Results.Garage;

public class ChangeExpensePageViewModelResult
{
    public int Amount { get; set; }
}
