/*
 * Holds recommended filter values as price ranges, regions and brand entries; one
 * RecommendedBrandsDto type fills Models, Marks and MarksModels, so the array an entry sits in
 * tells its kind.
 */
namespace Galralio.Core.Models.RestResponses.FilterModels
{
    public sealed class FilterRecommendationResultDto
    {
        public RecommendedPriceDto[] Prices { get; set; }
        public RecommendedRegionDto[] Regions { get; set; }
        public RecommendedBrandsDto[] Models { get; set; }
        public RecommendedBrandsDto[] Marks { get; set; }
        public RecommendedBrandsDto[] MarksModels { get; set; }
    }

    public sealed class RecommendedBrandsDto
    {
        public string Label { get; set; }
        public int? MarkId { get; set; }
        public int? ModelId { get; set; }
    }

    public sealed class RecommendedPriceDto
    {
        public string Label { get; set; }
        /// <summary>
        /// Both bounds are nullable and are not checked against each other here.
        /// </summary>
        public int? From { get; set; }
        public int? To { get; set; }
    }

    public sealed class RecommendedRegionDto
    {
        public string Label { get; set; }
        public int? Id { get; set; }
    }
}
