/*
 * Describes a file by id, name, code and preview link, with an optional gallery id.
 */
namespace Galralio.Core.Models.RestResponses.FileBinary
{
    public class FileDto
    {
        public int Id { get; set; }
        public int? GalleryId { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string PreviewUrl { get; set; }
    }
}
