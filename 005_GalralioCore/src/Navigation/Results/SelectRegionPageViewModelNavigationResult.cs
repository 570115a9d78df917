/*
 * Result carrying the selected regions and, optionally, the selected cities as sequences, plus a
 * separately settable radius.
 */
using System.Collections.Generic;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.RestResponses.Common;

namespace Galralio.Core.Navigation.Results;

public class SelectRegionPageViewModelNavigationResult : INavigationResult
{
    public SelectRegionPageViewModelNavigationResult(
        IEnumerable<RegionItem> selectedRegions,
        IEnumerable<CityItem> selectedCities = null)
    {
        SelectedRegions = selectedRegions;
        SelectedCities = selectedCities;
    }

    public IEnumerable<RegionItem> SelectedRegions { get; }

    public IEnumerable<CityItem> SelectedCities { get; }

    /// <summary>
    /// Unlike the two sequences, the constructor does not set the radius, so it stays null until
    /// assigned.
    /// </summary>
    public ConstantModelDto SelectedRadius { get; set; }
}
