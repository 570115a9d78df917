/*
 * Names a stored file with a nullable id and link id.
 */
namespace Galralio.Core.Models.RestResponses.FileBinary;

public class FileBinaryModel
{
    public int? Id { get; set; }
    public string FileName { get; set; }
    public int? LinkId { get; set; }
}
