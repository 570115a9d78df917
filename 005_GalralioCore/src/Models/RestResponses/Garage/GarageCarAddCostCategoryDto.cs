/*
 * Carries only a label for a new cost category.
 */
namespace Galralio.Core.Models.RestResponses.Garage
{
    public class GarageCarAddCostCategoryDto
    {
        public string Label { get; set; }
    }
}
