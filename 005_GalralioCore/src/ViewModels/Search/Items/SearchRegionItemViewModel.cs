/*
 * Represents a selectable region entry from a catalog, whose shown name has the search text marked
 * with an HTML tag.
 */
using System;
using Galralio.Core.Extensions;
using Galralio.Core.Models.RestResponses.Common;
using Galralio.Core.ViewModels.Common;

namespace Galralio.Core.ViewModels.Search.Items
{
	public class SearchRegionItemViewModel : SelectableItemVm<CatalogItem>
    {
        public SearchRegionItemViewModel(CatalogItem item, string searchText, Func<SelectableItemVm<CatalogItem>, System.Threading.Tasks.Task> func = null) : base(item, searchText, func, true)
        {
            // The highlight is computed once from item.Name, so a null item throws here. Changing
            // the search text needs a new instance.
            DisplayName = item.Name.HighlightSubstringWithHtmlTag(searchText);
        }

        public override string DisplayName { get; }

        /// <summary>
        /// Callers set these values; nothing in this class reads them.
        /// </summary>
        public bool IsDisabled { get; set; }
        public string AdditionalText { get; set; }
    }
}
