#nullable enable
using Galralio.Core.Enums;

namespace Galralio.Core.Services.SignalR
{
    /// <summary>
    /// Receives progress for one kind of process.
    /// </summary>
    public interface IProgressListener
    {
        /// <summary>
        /// Id receiver
        /// </summary>
        string Id { get; set; }
        
        /// <summary>
        /// Process kind
        /// </summary>
        ProgressInfoKind Kind { get; }
        
        /// <summary>
        /// On progress update handler
        /// </summary>
        /// <param name="progress">Progress 0-100</param>
        /// <param name="message"></param>
        void OnProgress(int? progress, string? message);  
    }
}
