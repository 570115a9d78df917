/*
 * Immutable result carrying the single city catalog item chosen on the search region page.
 */
using Galralio.Core.Models.RestResponses.Common;

namespace Galralio.Core.Navigation.Results;

public class SearchRegionPageViewModelNavigationResult : INavigationResult
{
    public SearchRegionPageViewModelNavigationResult(CatalogItem cityItem) =>
        SelectedCity = cityItem;

    public CatalogItem SelectedCity { get; }
}
