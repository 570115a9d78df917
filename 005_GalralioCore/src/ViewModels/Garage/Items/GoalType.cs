/*
 * Goal kinds for garage items: Financial or Sales.
 */
namespace Galralio.Core.ViewModels.Garage.Items
{
    public enum GoalType
    {
        Financial,
        Sales
    }
}
