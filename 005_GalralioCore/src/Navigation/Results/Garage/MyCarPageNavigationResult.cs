/*
 * Reports the outcome of the car page through three independent flags: deleted, updated and sold.
 */
namespace Galralio.Core.Navigation.Results.Garage;

public class MyCarPageNavigationResult : INavigationResult
{
    public bool IsDelete { get; set; }

    public bool IsUpdate { get; set; }

    public bool IsCarSold { get; set; }
}
