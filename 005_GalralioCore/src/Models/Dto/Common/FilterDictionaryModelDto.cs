/*
 * Carries the option lists used to fill search filters. Most options are bare integer identifiers,
 * while models, modifications and generations arrive as dictionary item objects.
 */
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Search;

namespace Galralio.Core.Models.Dto.Common
{
    /// <summary>
    /// Data to fill filters.
    /// Each property is an enumerable collection of distinct options.
    /// </summary>
    public class FilterDictionaryModelDto
    {
        public int[] Marks { get; set; }
        public int[] MarkTypes { get; set; }
        public SearchFilterModelDictionaryItemModelDto[] Models { get; set; }
        public DictionaryItemModelDto[] Modifications { get; set; }
        public DictionaryItemModelDto[] Generations { get; set; }
        public int[] Years { get; set; }
        public int[] BodyTypes { get; set; }
        public int[] Engines { get; set; }
        public int[] Transmissions { get; set; }
        /// <summary>
        /// Volumes are doubles rather than integers, so fractional engine sizes survive.
        /// </summary>
        public double[] Volumes { get; set; }
        public int[] Powers { get; set; }
    }
}
