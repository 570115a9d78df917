/*
 * Describes a postponed-publication option: candidate region ids and the selected one, a duration
 * with its display text, a price, a description, a region name and a flag for whether the region
 * must change.
 */
namespace Galralio.Core.Models.Dto.PostponedPublication
{
    public class PostponedModel
    {
        public int[] RegionsIds { get; set; }
        
        public int? SelectedRegionId { get; set; }
        
        public int? Duration { get; set; }
        
        public string DurationText { get; set; }
        
        public int? Price { get; set; }
        
        public string Description { get; set; }
        
        public string RegionName { get; set; }
        
        public bool IsNeedChangeRegion { get; set; }
    }
}
