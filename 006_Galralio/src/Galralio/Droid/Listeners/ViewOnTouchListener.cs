/*
 * Wraps a delegate as an Android touch listener. Its result decides whether the touch is consumed,
 * and a null delegate returns false.
 */
using Android.Views;
using System;

namespace Galralio.Droid.Listeners;

public class ViewOnTouchListener : Java.Lang.Object, View.IOnTouchListener
{
    private readonly Func<View, MotionEvent, bool> _func;

    public ViewOnTouchListener(Func<View, MotionEvent, bool> func)
    {
        _func = func;
    }

    public bool OnTouch(View v, MotionEvent e)
    {
        return _func?.Invoke(v, e) ?? false;
    }
}
