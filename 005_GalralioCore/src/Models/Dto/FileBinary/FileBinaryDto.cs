namespace Galralio.Core.Models.Dto.FileBinary
{
    /// <summary>
    /// Dto describing a file binary entity.
    /// </summary>
    public class FileBinaryDto
    {
        /// <summary>
        /// Id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Link from a group (check, car in the garage etc.).
        /// </summary>
        public int LinkId { get; set; }

        /// <summary>
        /// Code in S3.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Preview url.
        /// </summary>
        public string PreviewUrl { get; set; }
    }
}
