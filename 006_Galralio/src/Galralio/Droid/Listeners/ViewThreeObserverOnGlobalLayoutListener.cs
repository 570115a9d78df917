/*
 * Wraps an action as a global layout listener, so it runs each time the view tree completes a
 * layout pass.
 */
using System;
using Android.Views;

namespace Galralio.Droid.Listeners;

public class ViewThreeObserverOnGlobalLayoutListener : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
{
    private readonly Action _action;

    public ViewThreeObserverOnGlobalLayoutListener(Action action)
    {
        _action = action;
    }

    public void OnGlobalLayout()
    {
        _action?.Invoke();
    }
}
