/*
 * Abstract receiver for progress updates of a single kind, which SignalrService feeds through
 * OnProgress.
 */
using Galralio.Core.Common.Logger;
using Galralio.Core.Enums;
using Microsoft.AspNetCore.SignalR.Client;
using Serilog.Events;

namespace Galralio.Core.Services.SignalR
{
    public abstract class ProgressListener : IProgressListener
    {
        public ProgressListener(ProgressInfoKind kind)
        {
            Kind = kind;
        }

        public ProgressInfoKind Kind { get; }

        /// <summary>
        /// Empty means not yet bound. SignalrService then sets it to the id of the first update it
        /// forwards, and ignores updates for other ids afterwards.
        /// </summary>
        public string Id { get; set; } = string.Empty;

        public abstract void OnProgress(int? progress, string message);
    }
}
