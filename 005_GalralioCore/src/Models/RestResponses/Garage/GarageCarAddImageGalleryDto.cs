/*
 * Names only the garage car an image gallery is added for.
 */
namespace Galralio.Core.Models.RestResponses.Garage
{
    public class GarageCarAddImageGalleryDto
    {
        public int GarageCarId { get; set; }
    }
}
