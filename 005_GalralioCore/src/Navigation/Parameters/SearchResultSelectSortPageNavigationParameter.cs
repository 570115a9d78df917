/*
 * Adds the navigation-parameter interface to the base period and sort selection, passing both
 * values straight to the base.
 */
using Galralio.Core.Enums;

namespace Galralio.Core.Navigation.Parameters
{
    public class SearchResultSelectSortPageNavigationParameter : BaseSearchResultSelectSortNavigation, INavigationParameter
    {
        public SearchResultSelectSortPageNavigationParameter(
            SearchPeriodType selectedPeriodType,
            SearchSortType selectedSortType) : base(selectedPeriodType, selectedSortType)
        {

        }
    }
}
