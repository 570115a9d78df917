/*
 * Returns the items selected on a list page as a sequence of INameList entries, null until
 * assigned.
 */
using System.Collections.Generic;
using Galralio.Core.Models;

namespace Galralio.Core.Navigation.Results
{
    public class ItemsPageViewModelNavigationResult : INavigationResult
    {
        public IEnumerable<INameList> SelectedItems { get; set; }
    }
}
