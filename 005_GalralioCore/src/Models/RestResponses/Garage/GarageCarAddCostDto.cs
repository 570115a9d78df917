/*
 * Describes a cost to add to a car: amount, label and optional category id.
 */
namespace Galralio.Core.Models.RestResponses.Garage
{
    public class GarageCarAddCostDto
    {
        public int CarId { get; set; }
        public int? CategoryId { get; set; }
        public int Amount { get; set; }
        public string Label { get; set; }
    }
}
