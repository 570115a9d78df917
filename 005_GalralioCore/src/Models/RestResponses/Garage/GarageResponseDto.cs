/*
 * Returns only the id of a garage record.
 */
namespace Galralio.Core.Models.RestResponses.Garage
{
    public class GarageResponseDto
    {
        public int Id { get; set; }
    }
}
