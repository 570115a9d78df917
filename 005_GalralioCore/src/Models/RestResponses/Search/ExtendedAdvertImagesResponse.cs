/*
 * Extra images and contact types for an advert; each contact-type entry may be null.
 */
using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestResponses.Search
{
    public class ExtendedAdvertImagesResponse
    {
        public GalleryImageModel[] Images { get; set; }

        public AdvertContactTypes?[] ContactTypes { get; set; }
    }
}
