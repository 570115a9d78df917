/*
 * Tells the caller whether the search filter was saved; the flag stays settable after
 * construction.
 */
using Galralio.Core.Navigation.Results.Garage;

namespace Galralio.Core.Navigation.Results;

public class SearchFilterPageNavigationResult : INavigationResult
{
    public SearchFilterPageNavigationResult(bool isSavedFilter)
    {
        IsSavedFilter = isSavedFilter;
    }

    public bool IsSavedFilter { get; set; }
}
