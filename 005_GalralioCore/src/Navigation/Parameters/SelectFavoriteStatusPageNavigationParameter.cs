/*
 * Holds one advert car detail view model, fixed at construction; the car detail actions parameter
 * derives from it.
 */
using Galralio.Core.ViewModels.PostponedPublication.Items;

namespace Galralio.Core.Navigation.Parameters
{
    public class SelectFavoriteStatusPageNavigationParameter : INavigationParameter
    {
        public SelectFavoriteStatusPageNavigationParameter(AdvertCarDetailsItemViewModel carDetail)
        {
            CarDetail = carDetail;
        }

        public AdvertCarDetailsItemViewModel CarDetail { get; }
    }
}
