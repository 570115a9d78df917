/*
 * Carries the selected city ids and an optional set of excluded region ids; the set stays null
 * when omitted, so readers must handle null as well as an empty set.
 */
using Galralio.Core.ViewModels.Main;
using Galralio.Core.ViewModels.Search;
using System.Collections.Generic;

namespace Galralio.Core.Navigation.Parameters
{
    public class SearchRegionPageViewModelNavigationParameter : INavigationParameter
    {
        public SearchRegionPageViewModelNavigationParameter(
            int[] selectedCities,
            HashSet<int> excludedRegions = null)
        {
            SelectedCities = selectedCities;
            ExcludedRegions = excludedRegions;
        }

        public int[] SelectedCities { get; }

        public HashSet<int> ExcludedRegions { get; }
    }
}
