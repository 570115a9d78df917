/*
 * Filter that is updated from a dictionary model together with the current FilterModelDto.
 */
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Dto.Search;

namespace Galralio.Core.ViewModels.Common.Filters
{
    public interface IFilterWithDictionary
    {
        void Update(FilterDictionaryModelDto filterDictionary, FilterModelDto filterModel);
    }
}
