using Galralio.Core.Models.Dto.Garage;

namespace Galralio.Core.Navigation.Parameters
{
    public class MyCarPageNavigationParameter : INavigationParameter
    {
        /// <summary>
        /// идентифкатор запроса из гаража
        /// </summary>
        public int GarageCarId { get; set; }

        /// <summary>
        /// отображать блок с деталями покупки
        /// </summary>
        public bool ShowMyCarPurchaseDetails { get; set; }

        /// <summary>
        /// набор данных, отображаемых когда <see cref="ShowMyCarPurchaseDetails"/>
        /// </summary>
        public PurchaseDetailsContainer PurchaseDetails { get; set; }
        
        /// <summary>
        /// Extra flags for the car page, read alongside the garage car id.
        /// </summary>
        public bool IsEmptyGoals { get; set; }
        
        public bool CarAddedAtLeastOnce { get; set; }
        
        /// <summary>
        /// Marks that the page is opened to update an existing car.
        /// </summary>
        public bool IsUpdate { get; set; }
    }
}
