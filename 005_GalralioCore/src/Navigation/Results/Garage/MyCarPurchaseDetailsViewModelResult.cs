/*
 * Returns the purchase details container for a garage car to the caller.
 */
using Galralio.Core.Models.Dto.Garage;

namespace Galralio.Core.Navigation.Results.Garage;

public class MyCarPurchaseDetailsViewModelResult
{
    public PurchaseDetailsContainer PurchaseDetails { get; set; }
}
