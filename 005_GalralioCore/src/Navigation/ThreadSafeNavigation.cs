/*
 * Runs navigation work through one process-wide semaphore of count one, so only one action runs at
 * a time across all callers. Exceptions from actions are logged and swallowed rather than passed
 * on.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Logger;
using Serilog;

namespace Galralio.Core.Navigation;

public static class ThreadSafeNavigation
{
    private static SemaphoreSlim Semaphore { get; }

    static ThreadSafeNavigation()
    {
        Semaphore = new SemaphoreSlim(1, 1);
    }

    public static async Task InvokeAsync(Func<Task> action)
    {
        try
        {
            await Semaphore.WaitAsync();
            await action.Invoke();
        }
        catch (Exception ex)
        {
            Log.Logger.Error(ex);
        }
        finally
        {
            Semaphore.Release();
        }
    }

    /// <summary>
    /// On failure it returns default, so a caller cannot tell a thrown error from a null result.
    /// </summary>
    public static async Task<T?> InvokeAsync<T>(Func<Task<T?>> action)
    {
        try
        {
            await Semaphore.WaitAsync();
            return await action.Invoke();
        }
        catch (Exception ex)
        {
            Log.Logger.Error(ex);
        }
        finally
        {
            Semaphore.Release();
        }

        return default;
    }

    /// <summary>
    /// async void lets fire-and-forget callers queue work, but they cannot await its completion.
    /// </summary>
    public static async void Invoke(Func<Task> action)
    {
        await InvokeAsync(action);
    }
}
