/*
 * Passes a favorite advert model to the advert status page as its navigation parameter.
 */
using Galralio.Core.Models.Dto.Favorite;

namespace Galralio.Core.Navigation.Parameters
{
    public class AdvertStatusPageNavigationParameter : INavigationParameter
    {
        public AdvertFavoriteModelDto Favorite { get; set; }
    }
}
