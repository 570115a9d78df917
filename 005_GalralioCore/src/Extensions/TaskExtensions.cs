/*
 * Helpers for running delegates and tasks. Tasks are started without awaiting, but their failures
 * are logged. Delegates may be null and still yield a task, or they run on the main thread through
 * HProvider.Shared.
 */
using Galralio.Core.Common;
using Galralio.Core.Common.Logger;
using Serilog;

namespace Galralio.Core.Extensions;

public static class TaskExtensions
{
    public static void FireAndForget(this Task task, bool debugThrow = false)
    {
        if (task == null)
        {
            return;
        }

        // A task that already finished without a fault, including one that was cancelled, is
        // skipped. Incomplete or faulted tasks are observed by ForgetAwaited, whose own task is
        // discarded.
        if (!task.IsCompleted || task.IsFaulted)
        {
            _ = ForgetAwaited(task);
        }
    }

    public static Task InvokeOnMainThreadAsync(this Action action) =>
         HProvider.Shared.InvokeOnMainThreadAsync(action);

    public static Task InvokeOnMainThreadAsync(this Func<Task> func) =>
        HProvider.Shared.InvokeOnMainThreadAsync(func);

    /// <summary>
    /// When the delegate is null, the result is a completed task. The generic-result overload
    /// returns default(TResult) instead.
    /// </summary>
    public static Task InvokeSafe(this Func<Task>? func) =>
        func?.Invoke() ?? Task.CompletedTask;
    public static Task InvokeSafe<TParam>(this Func<TParam, Task>? func, TParam param) =>
        func?.Invoke(param) ?? Task.CompletedTask;
    public static Task<TResult> InvokeSafe<TParam, TResult>(this Func<TParam, Task<TResult>>? func, TParam param) =>
        func?.Invoke(param) ?? Task.FromResult<TResult>(default(TResult)!);

    internal static async Task ForgetAwaited(Task taskInternal)
    {
        try
        {
            // ConfigureAwait(false) lets the continuation skip the captured context.
            await taskInternal.ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            Log.Logger.WithTag(nameof(TaskExtensions)).Error(ex, "A forgotten task {@Task} fails: {Ex}", taskInternal, ex.Message);
            // The exception is logged and then rethrown. It faults ForgetAwaited's task, which
            // FireAndForget discards.
            throw;
        }
    }
}
