/*
 * Extends the favorite-status parameter, whose base keeps the car detail as CarDetail, with the
 * search-result item and the name of the page the navigation starts from.
 */
using Galralio.Core.ViewModels.PostponedPublication.Items;
using Galralio.Core.ViewModels.Search.Items;

namespace Galralio.Core.Navigation.Parameters
{
    public class CarDetailActionsPageNavigationParameter : SelectFavoriteStatusPageNavigationParameter
    {
        public CarDetailActionsPageNavigationParameter(AdvertCarDetailsItemViewModel carDetail, SearchResultItemViewModel car, string fromPage)
            : base(carDetail)
        {
            CarFromSearch = car;
            // A null page name is stored as an empty string, so readers never get null from
            // FromPage.
            FromPage = fromPage ?? string.Empty;
        }

        public string FromPage { get; }

        public SearchResultItemViewModel CarFromSearch { get; }
    }
}
