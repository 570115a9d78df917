/*
 * Settable options for a selection list: title, multiple selection, IsCloseWithEmptyBySetAll,
 * search, select-all text, items and small-backdrop flag; flags start false, while strings and
 * items start null.
 */
using Galralio.Core.Models.Dto.SelectionList;

namespace Galralio.Core.Navigation.Parameters
{
    public class SelectionListPageNavigationParameter : INavigationParameter
    {
        public string Title { get; set; }

        public bool IsMultipileSelection { get; set; }

        public bool IsCloseWithEmptyBySetAll { get; set; }

        public bool IsSearchEnabled { get; set; }

        public string SelectAllText { get; set; }

        public SelectionListItemDto[] Items { get; set; }

        public bool IsSmallBackDrop { get; set; }
    }
}
