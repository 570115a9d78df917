/*
 * One cost category as shown: id, sort order, icon, primary flag, label, nullable amount and a
 * preformatted total text.
 */
namespace Galralio.Core.Models.RestResponses.Garage
{
    public class GarageCarCategoryResponseDto
    {
        public int Id { get; set; }
        public int Sort { get; set; }
        public string IconUrl { get; set; }
        public bool IsPrimary { get; set; }
        public string Label { get; set; }
        public int? Amount { get; set; }
        public string TotalText { get; set; }
    }
}
