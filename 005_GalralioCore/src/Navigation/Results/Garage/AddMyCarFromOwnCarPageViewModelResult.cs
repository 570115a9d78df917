/*
 * Returns the data for creating a garage car from custom input entered on the page.
 */
using Galralio.Core.Models.RestResponses.Garage;

namespace Galralio.Core.Navigation.Results.Garage;

public class AddMyCarFromOwnCarPageViewModelResult : INavigationResult
{
    public GarageCarCreateFromCustomDto Parameters { get; set; }
}
