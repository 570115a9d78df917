/*
 * Returns the selection list items to the caller as a settable array.
 */
using Galralio.Core.Models.Dto.SelectionList;

namespace Galralio.Core.Navigation.Results;

public class SelectionListPageNavigationResult : INavigationResult
{
    public SelectionListItemDto[] Items { get; set;}
}
