namespace Galralio.Core.Models.RestResponses.Common;

/// <summary>
/// Adds a sort index and an Dorvira id to the BaseDto fields.
/// </summary>
public class CatalogItem : Dto.BaseDto, IReadOnlyDorviraIdentifiedObject<int>
{
    public int SortIndex { get; set; }
    public int DorviraId { get; set; }
}
