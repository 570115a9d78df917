/*
 * Carries a selected search period and sort type, both fixed at construction with no setters
 * afterwards; the sort-page parameter in this folder derives from it to add the
 * navigation-parameter interface.
 */
using Galralio.Core.Enums;

namespace Galralio.Core.Navigation.Parameters
{
    public class BaseSearchResultSelectSortNavigation
    {
        public BaseSearchResultSelectSortNavigation(
            SearchPeriodType selectedPeriodType,
            SearchSortType selectedSortType)
        {
            SelectedPeriodType = selectedPeriodType;
            SelectedSortType = selectedSortType;
        }

        public SearchPeriodType SelectedPeriodType { get; }

        public SearchSortType SelectedSortType { get; }
    }
}
