namespace Galralio.Core.Models.RestResponses.Common;

/// <summary>
/// A city linked to its region by both RegionId and DorviraRegionId.
/// </summary>
public class CityItem : CatalogItem
{
    public int RegionId { get; set; }
    public int MskTimeZoneOffset { get; set; }
    public int DorviraRegionId { get; set; }
}
