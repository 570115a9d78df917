using Galralio.Core.Enums;

namespace Galralio.Core.Models.Dto.Common
{
    /// <summary>
    /// Progress info DTO.
    /// </summary>
    public class ProgressInfoDto
    {
        /// <summary>
        /// Identifier.
        /// </summary>
        public string Id { get; set; }
        
        /// <summary>
        /// Sort order.
        /// </summary>
        public int Order { get; set; }
        
        /// <summary>
        /// Message.
        /// </summary>
        public string Message { get; set; }
        
        /// <summary>
        /// Execution progress.
        /// </summary>
        public int? Progress { get; set; }
        
        /// <summary>
        /// Message showing duration.
        /// </summary>
        public int? Duration { get; set; }

        /// <summary>
        /// Flag of a close event.
        /// </summary>
        public bool Close { get; set; }
        
        /// <summary>
        /// Type description.
        /// </summary>
        public ProgressInfoKind? Kind { get; set; }
    }
}
