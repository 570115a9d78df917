/*
 * Groups search result view models under a string key, adding nothing to the generic grouped list.
 */
using Galralio.Core.ViewModels.Search.Items;
using System.Collections.Generic;

namespace Galralio.Core.Models.Dto.Common
{
    public class SearchItemGroup : GroupItems<string, SearchResultItemViewModel>
    {
        public SearchItemGroup(string key, IEnumerable<SearchResultItemViewModel> items) : base(key, items)
        {
        }
    }
}
