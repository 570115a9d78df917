using System;
using System.IO;
using Galralio.Core.Extensions;

namespace Galralio.Core.Models.Dto.Common
{
    /// <summary>
    /// Image item DTO.
    /// </summary>
    public class ImageItemDto
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="code">Image name in S3.</param>
        /// <param name="typeId">Type identifier.</param>
        /// <param name="url">Image url.</param>
        public ImageItemDto(string code, int? typeId, string url)
        {
            Code = code;
            TypeId = typeId;
            // Url is null whenever the string fails IsUrl, so consumers must handle a missing Uri
            // even when a code is present.
            Url = url.IsUrl() ? new Uri(url) : null;
        }

        /// <summary>
        /// Image name in S3.
        /// </summary>
        public string Code { get; }
        
        /// <summary>
        /// Image url.
        /// </summary>
        public Uri Url { get; }
        
        /// <summary>
        /// Local path.
        /// </summary>
        public string LocalPath { get; set; }
        
        /// <summary>
        /// Type identifier.
        /// </summary>
        public int? TypeId { get; }
        
        /// <summary>
        /// Presence of a file system entry.
        /// </summary>
        public bool HasLocalFile => !string.IsNullOrWhiteSpace(LocalPath) && File.Exists(LocalPath);
    }
}
