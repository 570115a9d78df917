/*
 * Copies a gallery image's URL and title into its popup DTO.
 */
using Galralio.Core.Models.Dto.Popup;
using Galralio.Core.Models.RestResponses;

namespace Galralio.Core.Mappers
{
    public static class PopupMapper
    {
        public static GalleryImageModelDto Map(this GalleryImageModel model)
        {
            return new GalleryImageModelDto
            {
                Url = model.Url,
                Title = model.Title
            };
        }
    }
}
