namespace Galralio.Core.Services.BackgroundTask.Base
{
    /// <summary>
    /// Lifecycle contract for a background job: Start, Stop, and Flush to reset its state.
    /// </summary>
    public interface IBackgroundTask
    {
        /// <summary>
        /// Запустить задачу
        /// </summary>
        void Start();

        /// <summary>
        /// Остановить задачу
        /// </summary>
        void Stop();

        /// <summary>
        /// Очистить задачу
        /// </summary>
        void Flush();
    }
}
