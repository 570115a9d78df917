namespace Galralio.Core.Models.RestResponses.Common;

/// <summary>
/// Declares its own Price, which hides RegionItem.Price. Read through a RegionItem reference, the
/// base property is used.
/// </summary>
public class PostponedRegionItem : RegionItem
{
    /// <summary>
    /// Цена за выбранный регион, в копейках.
    /// </summary>
    public int? Price { get; set; }
}
