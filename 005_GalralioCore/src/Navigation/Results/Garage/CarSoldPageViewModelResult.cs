/*
 * Carries the sale data entered for a garage car back to the caller.
 */
using Galralio.Core.Models.RestResponses.Garage;

namespace Galralio.Core.Navigation.Results.Garage;

public class CarSoldPageViewModelResult
{
    public GarageCarUpdateSaleDataDto SaleData { get; set; }
}
