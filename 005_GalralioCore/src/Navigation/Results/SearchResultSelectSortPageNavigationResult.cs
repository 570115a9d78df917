/*
 * Returns the chosen search period and sort type by passing both to the shared sort-selection base
 * class and adding only the INavigationResult marker.
 */
using Galralio.Core.Enums;
using Galralio.Core.Navigation.Parameters;

namespace Galralio.Core.Navigation.Results
{
    public class SearchResultSelectSortPageNavigationResult :
        BaseSearchResultSelectSortNavigation, INavigationResult
    {
        public SearchResultSelectSortPageNavigationResult(SearchPeriodType selectedPeriodType,
            SearchSortType selectedSortType) :
            base(selectedPeriodType, selectedSortType)
        {
        }
    }
}
