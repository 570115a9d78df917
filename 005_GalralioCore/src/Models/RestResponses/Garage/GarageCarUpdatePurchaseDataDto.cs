/*
 * Extends the inherited purchase details with a car id and a nullable expected sale price.
 */
using Galralio.Core.Models.Dto.Garage;

namespace Galralio.Core.Models.RestResponses.Garage
{
    public sealed class GarageCarUpdatePurchaseDataDto : PurchaseDetailsContainer
    {
        public int Id { get; set; }
        /// <summary>
        /// Ожидаемая цена продажи
        /// </summary>
        public int? EstimatedSalePrice { get; set; }
    }
}
