/*
 * Result pairing the chosen report id with optional purchase details for adding a car.
 */
using Galralio.Core.Models.Dto.Garage;

namespace Galralio.Core.Navigation.Results.Garage;

public class AddMyCarFromReportsPageViewModelResult : INavigationResult
{
    public int ReportId { get; set; }
    public PurchaseDetailsContainer PurchaseDetails { get; set; }
}
