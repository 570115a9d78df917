/*
 * Runs an action, an async action or an async function while holding a slot of a SemaphoreSlim.
 * The finally block releases the slot whether the work completes or throws.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Galralio.Core.Extensions
{
    public static class SemaphoreExtensions
    {
        public static async Task WrapAsync(this SemaphoreSlim semaphoreSlim, Action execute)
        {
            try
            {
                // When no slot is free, the caller awaits WaitAsync so the thread is not blocked.
                // When a slot appears free, the synchronous Wait takes it, normally without
                // blocking.
                if (semaphoreSlim.CurrentCount == 0)
                {
                    await semaphoreSlim.WaitAsync();
                }
                else
                {
                    semaphoreSlim.Wait();
                }
                
                // The action runs synchronously while the slot is held, so this overload finishes
                // without yielding unless it had to wait.
                execute();
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }
        
        public static async Task WrapAsync(this SemaphoreSlim semaphoreSlim, Func<Task> execute)
        {
            try
            {
                if (semaphoreSlim.CurrentCount == 0)
                {
                    await semaphoreSlim.WaitAsync();
                }
                else
                {
                    semaphoreSlim.Wait();
                }
                
                // Awaiting here keeps the slot held until the returned task completes, not just
                // until it starts.
                await execute();
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }
        
        public static async Task<T> WrapAsync<T>(this SemaphoreSlim semaphoreSlim, Func<Task<T>> execute)
        {
            try
            {
                if (semaphoreSlim.CurrentCount == 0)
                {
                    await semaphoreSlim.WaitAsync();
                }
                else
                {
                    semaphoreSlim.Wait();
                }
                
                // The result reaches the caller only after the finally block has released the
                // slot.
                return await execute();
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }
    }
}
