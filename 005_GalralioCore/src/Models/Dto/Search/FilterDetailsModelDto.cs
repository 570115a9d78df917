/*
 * Holds a filter's actual count and the date of its last update as a string.
 */
namespace Galralio.Core.Models.Dto.Search
{
    public class FilterDetailsModelDto
    {
        public string ActualCountUpdateDate { get; set; }

        public int? ActualCount { get; set; }
    }
}
