namespace Galralio.Core.Models.Dto.Filter
{
    /// <summary>
    /// Dto to update regions list on saved searches.
    /// </summary>
    public class UpdateRegionForFiltersDto
    {
        /// <summary>
        /// Saved-search identifiers whose region, location and radius are replaced in one request.
        /// </summary>
        public int[] IdList { get; set; }
        public int[] DorviraRegionIdList { get; set; }
        public int[] DorviraLocationIdList { get; set; }
        public int? Radius { get; set; }
    }
}
