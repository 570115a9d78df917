/*
 * Navigation parameter for a car details page, holding the search result item, an origin page
 * string and a photo offset, plus two settable display flags.
 */
using Galralio.Core.ViewModels.Search.Items;

namespace Galralio.Core.Navigation.Parameters;

public class AdvertCarDetailsPageNavigationParameter : INavigationParameter
{
    public AdvertCarDetailsPageNavigationParameter(SearchResultItemViewModel car, 
        string fromPage,
        int photoOffset = 0)
    {
        Car = car;
        FromPage = fromPage;
        PhotoOffset = photoOffset;
    }

    public int PhotoOffset { get; }
    public SearchResultItemViewModel Car { get; }
    public string FromPage { get; }

    /// <summary>
    /// Both flags start true, so a caller has to set them to false to turn them off.
    /// </summary>
    public bool ShowMarket { get; set; } = true;
    
    public bool ShowDuplicates { get; set; } = true;
}
