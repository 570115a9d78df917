/*
 * Context helpers: scaling a double by a fixed factor, checking whether a context or activity is
 * still usable, and walking context wrappers to reach the activity.
 */
using System;
using Android.App;
using Android.Content;

namespace Galralio.Droid.Extensions;

public static class AndroidExtensions
{
    internal static float ToEm(this double pt)
    {
        return (float)pt * 0.0624f;
    }

    /// <summary>
    /// Check is동작중인 activity인지
    /// </summary>
    public static bool IsAlive(this Context context)
    {
        if (context == null)
            return false;

        // A zero handle means the managed wrapper no longer refers to a Java object, so the
        // context cannot be used.
        if (context.Handle == IntPtr.Zero)
            return false;

        if (context is Activity act)
        {
            if (act.IsDestroyed || act.IsFinishing)
                return false;
        }

        return true;
    }

    public static bool IsNotAlive(this Context context)
    {
        return !context.IsAlive();
    }

    /// <summary>
    /// Get Activity from the context.
    /// Useful when the context is wrapped with the wrapper
    /// </summary>
    public static Activity GetActivityFromContext(this Context context)
    {
        // Unwraps BaseContext one level at a time and returns null once it reaches a context that
        // is neither an Activity nor a wrapper.
        while (context is ContextWrapper contextWrapper)
        {
            if (contextWrapper is Activity activity)
                return activity;
            context = contextWrapper.BaseContext;
        }

        return null;
    }
}
