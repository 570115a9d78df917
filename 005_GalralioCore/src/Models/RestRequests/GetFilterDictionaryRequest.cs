/*
 * Carries optional filter criteria for a dictionary lookup. These cover single ids and id lists
 * for marks, models and generations, a year range or year list, engine, transport type and a
 * brand-exclusion flag. Members left unset stay null.
 */
namespace Galralio.Core.Models.RestRequests
{
    public class GetFilterDictionaryRequest
    {
        public int? MarkId { get; set; }

        public int[] MarkIdList { get; set; }

        public int[] ModelIdList { get; set; }

        public int? ModelId { get; set; }

        public int[] MarkTypeList { get; set; }

        public int[] GenerationIdList { get; set; }

        public int? GenerationId { get; set; }

        public int? YearMin { get; set; }

        public int? YearMax { get; set; }

        public int? Engine { get; set; }

        public int? TransportType { get; set; }

        public int[] Years { get; set; }

        public bool? IsBrandsExclude { get; set; }
    }
}
