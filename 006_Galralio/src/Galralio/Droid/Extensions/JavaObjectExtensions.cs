using System;
using System.Diagnostics.CodeAnalysis;
using Android.OS;
using Android.Runtime;
using Handler = Android.OS.Handler;

namespace Galralio.Droid.Extensions;

public static class JavaObjectExtensions
{
    
    #region Java.Lang.Object

    /// <summary>
    /// Check is disposed Java.Lang.Object
    /// </summary>
    public static bool IsDisposed(this Java.Lang.Object obj)
    {
        // obj must not be null here, because dereferencing Handle throws. Use IsAlive when obj may
        // be null.
        return obj.Handle == IntPtr.Zero;
    }

    // ReSharper disable once InconsistentNaming
    public static bool IsAlive([NotNullWhen(true)] this Java.Lang.Object obj)
    {
        // NotNullWhen lets callers use obj without a null check after a true result.
        return obj != null && !IsDisposed(obj);
    }

    // ReSharper disable once InconsistentNaming
    public static bool IsNotAlive([NotNullWhen(false)] this Java.Lang.Object obj)
    {
        return !IsAlive(obj);
    }

    #endregion

    #region IJavaObject

    /// <summary>
    /// Check is disposed IJavaObject
    /// </summary>
    public static bool IsDisposed(this IJavaObject obj)
    {
        // A zero Handle means the wrapper no longer refers to a Java object. obj must not be null.
        return obj.Handle == IntPtr.Zero;
    }

    // ReSharper disable once InconsistentNaming
    public static bool IsAlive([NotNullWhen(true)] this IJavaObject obj)
    {
        return obj != null && !IsDisposed(obj);
    }

    #endregion
}
