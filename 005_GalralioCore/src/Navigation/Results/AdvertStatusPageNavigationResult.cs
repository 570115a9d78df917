/*
 * Returns an edited favorite DTO from the advert status page to its caller.
 */
using Galralio.Core.Models.Dto.Favorite;

namespace Galralio.Core.Navigation.Results
{
    public class AdvertStatusPageNavigationResult : INavigationResult
    {
        public FavoriteEditDto Favorite { get; set; }
    }
}
