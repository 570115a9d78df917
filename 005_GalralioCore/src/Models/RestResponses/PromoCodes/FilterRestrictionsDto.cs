/*
 * Restrictions attached to a promocode: a price range, regions to exclude, and sets of mark and
 * model ids. Each set is a HashSet for quick membership checks.
 */
using System.Collections.Generic;

namespace Galralio.Core.Models.RestResponses.PromoCodes
{
    public class FilterRestrictionsDto
    {
        public int Id { get; set; }

        public int? PromocodeId { get; set; }

        public int? MaxPrice { get; set; }

        public int? MinPrice { get; set; }

        public HashSet<int> ExcludeRegionsIds { get; set; }

        public HashSet<int> MarksIds { get; set; }

        public HashSet<int> ModelsIds { get; set; }
    }
}
