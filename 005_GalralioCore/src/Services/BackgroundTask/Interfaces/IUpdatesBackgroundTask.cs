using Galralio.Core.Services.BackgroundTask.Base;

namespace Galralio.Core.Services.BackgroundTask.Interfaces
{
    /// <summary>
    /// Periodic refresh of the account data (CheckUpdatesBackgroundTask).
    /// </summary>
    public interface IUpdatesBackgroundTask : IBackgroundTask
    {
    }
}
