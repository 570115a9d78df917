/*
 * Lists favourite ids to turn into garage cars in one request.
 */
namespace Galralio.Core.Models.RestResponses.Garage
{
    public sealed class GarageCarCreateFromFavoriteDto
    {
        public int[] FavoriteIds { get; set; }
    }
}
