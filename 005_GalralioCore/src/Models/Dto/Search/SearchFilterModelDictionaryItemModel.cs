/*
 * Specializes DictionaryItemModelDto so that Data carries a list of generations.
 */
using Galralio.Core.Models.Dto.Client;

namespace Galralio.Core.Models.Dto.Search
{
    public class SearchFilterModelDictionaryItemModelDto : DictionaryItemModelDto
    {
        /// <summary>
        /// The new modifier hides the base Data, so a reference typed as DictionaryItemModelDto
        /// reads the base property, not this one.
        /// </summary>
        public new SearchFilterModelGenerationsDto Data { get; set; }
    }

    public class SearchFilterModelGenerationsDto
    {
        public ConstantModelDto[] Generations { get; set; }
    }
}
