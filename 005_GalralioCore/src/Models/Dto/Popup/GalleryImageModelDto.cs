/*
 * Holds one gallery image: its URL and a title.
 */
namespace Galralio.Core.Models.Dto.Popup
{
    public class GalleryImageModelDto
    {
        public string Url { get; set; }
        public string Title { get; set; }
    }
}
