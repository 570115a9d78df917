/*
 * Reports whether the search filters changed and how many filters are selected.
 */
namespace Galralio.Core.Navigation.Results;

public class SearchSelectFiltersPageNavigationResult : INavigationResult
{
    /// <summary>
    /// The parameterless form leaves WasChanged false and the count zero.
    /// </summary>
    public SearchSelectFiltersPageNavigationResult()
    {
    }

    public SearchSelectFiltersPageNavigationResult(bool wasChanged, int count)
    {
        WasChanged = wasChanged;
        CountSelectedFilters = count;
    }
    
    public bool WasChanged { get; set; }
    
    public int CountSelectedFilters { get; set; }
}
