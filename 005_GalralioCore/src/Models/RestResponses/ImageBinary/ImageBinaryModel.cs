/*
 * A stored image with name, link, thumbnail, optional tag and a code that starts as an empty
 * string.
 */
namespace Galralio.Core.Models.RestResponses.ImageBinary;

public class ImageBinaryModel
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string Url { get; set; }
    public string Thumbnail { get; set; }
    public int? Tag { get; set; }
    public string Code { get; set; } = string.Empty;
}
