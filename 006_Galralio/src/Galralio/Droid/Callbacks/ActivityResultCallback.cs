/*
 * Adapts a .NET delegate to the AndroidX activity result callback. Each untyped Java result is
 * cast to T before it is passed on, and a null delegate is skipped.
 */
using System;
using AndroidX.Activity.Result;
using Java.Lang;

namespace Galralio.Droid.Callbacks;

public class ActivityResultCallback<T> : Java.Lang.Object, IActivityResultCallback where T : Java.Lang.Object
{
    private readonly Action<T> _callback;

    public ActivityResultCallback(Action<T> callback)
    {
        _callback = callback;
    }

    public void OnActivityResult(Java.Lang.Object p0)
    {
        _callback?.Invoke((T) p0);
    }
}
