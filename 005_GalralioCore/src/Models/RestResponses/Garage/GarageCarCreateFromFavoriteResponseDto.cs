/*
 * Links one created garage car id to the favourite it came from.
 */
namespace Galralio.Core.Models.RestResponses.Garage
{
    public sealed class GarageCarCreateFromFavoriteResponseDto
    {
        public int GarageCarId { get; set; }
        public int FavoriteId { get; set; }
    }
}
