/*
 * Bridges a Google Play services Task to optional .NET delegates. One instance can be registered
 * as the success, failure, completion and cancellation listener at once. Each callback logs what
 * it received and then invokes its delegate if one was given.
 */
using Android.Gms.Tasks;
using System;
using Galralio.Core.Common.Logger;
using Serilog;
using Task = Android.Gms.Tasks.Task;

namespace Galralio.Droid.Listeners;

public class GmsTaskListener : Java.Lang.Object,
    IOnSuccessListener,
    IOnFailureListener,
    IOnCompleteListener,
    IOnCanceledListener
{
    private readonly ILogger _logger;
    private readonly Action<Java.Lang.Object> _onSuccess;
    private readonly Action<Task> _onComplete;
    private readonly Action<Java.Lang.Exception> _onFailure;
    private readonly Action _onCanceled;

    public GmsTaskListener(
        Action<Java.Lang.Object> onSuccess = null,
        Action<Task> onComplete = null,
        Action<Java.Lang.Exception> onFailure = null,
        Action onCanceled = null)
    {
        _logger = this.Logger();
        _onSuccess = onSuccess;
        _onComplete = onComplete;
        _onFailure = onFailure;
        _onCanceled = onCanceled;
    }

    public void OnSuccess(Java.Lang.Object p0)
    {
        _logger.InformationEx($"JavaObject: {p0}");
        _onSuccess?.Invoke(p0);
    }

    public void OnFailure(Java.Lang.Exception p0)
    {
        _logger.Error(p0);
        _onFailure?.Invoke(p0);
    }

    /// <summary>
    /// Completion also fires for failed tasks, so the exception is logged here. When this listener
    /// is registered for both events, a failure is therefore logged twice, once by OnFailure and
    /// once by OnComplete.
    /// </summary>
    public void OnComplete(Task p0)
    {
        if (p0.Exception != null)
        {
            _logger.Error(p0.Exception);
        }

        _logger.InformationEx($"IsComplete: {p0.IsComplete}; IsSuccessful {p0.IsSuccessful}");
        _onComplete?.Invoke(p0);
    }

    public void OnCanceled()
    {
        _logger.Error("Canceled");
        _onCanceled?.Invoke();
    }
}
