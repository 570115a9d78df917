/*
 * A catalog region with its city count, two grammatical name forms and a nullable price.
 */
namespace Galralio.Core.Models.RestResponses.Common;

public class RegionItem : CatalogItem
{
    public int CitiesCount { get; set; }
    public string PrepositionalName { get; set; }
    public string GenitiveName { get; set; }
    public int? Price { get; set; }
}
