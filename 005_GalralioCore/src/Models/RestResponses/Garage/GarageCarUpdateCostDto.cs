/*
 * Edits one cost by CostId; amount, category and label are optional.
 */
namespace Galralio.Core.Models.RestResponses.Garage
{
    public class GarageCarUpdateCostDto
    {
        public int CostId { get; set; }

        public int? Amount { get; set; }

        public int? CategoryId { get; set; }
        
        public string Label { get; set; }
    }
}
