using System.Threading;
using System.Threading.Tasks;

namespace Galralio.Core.Services.SignalR
{
    /// <summary>
    /// Single SignalR connection with at most one progress listener.
    /// </summary>
    public interface ISignalrService
    {
        /// <summary>
        /// Connection id
        /// </summary>
        string? ConnectionId { get; }
        
        /// <summary>
        /// Attached listener
        /// </summary>
        IProgressListener? ProgressListener { get; set; }
        
        /// <summary>
        /// Start SignalR connection
        /// </summary>
        /// <returns></returns>
        public Task StartAsync(CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Stop SignalR connection
        /// </summary>
        /// <returns></returns>
        public Task StopAsync(CancellationToken cancellationToken = default);
    }
}
