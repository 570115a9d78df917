/*
 * Carries only a URL from which to create a garage car.
 */
namespace Galralio.Core.Models.RestResponses.Garage
{
    public class GarageCarCreateFromUrlDto
    {
        public string Url { get; set; }
    }
}
