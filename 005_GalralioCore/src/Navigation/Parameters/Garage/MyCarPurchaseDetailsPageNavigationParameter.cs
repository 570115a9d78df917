/*
 * Navigation argument pairing a purchase details container with the integer id of a garage car.
 */
using Galralio.Core.Models.Dto.Garage;

namespace Galralio.Core.Navigation.Parameters.Garage
{
    public class MyCarPurchaseDetailsPageNavigationParameter : INavigationParameter
    {
        public PurchaseDetailsContainer PurchaseDetails { get; set; }
        public int GarageCarId { get; set; }
    }
}
