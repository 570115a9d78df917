/*
 * Forwards activity pause and resume events to the Adjust SDK's OnPause and OnResume. The other
 * lifecycle callbacks have empty bodies and exist only to satisfy the interface.
 */
using System;
using Android.App;
using Android.OS;
using Com.Adjust.Sdk;

namespace Galralio.Droid.Callbacks;

public class AdjustLifecycleCallbacks : Java.Lang.Object, Application.IActivityLifecycleCallbacks
{
    public void OnActivityPaused(Activity activity)
    {
        // This runs on every activity pause, so switching between activities also reports a pause
        // followed by a resume.
        Adjust.OnPause();
        return;
    }

    public void OnActivityResumed(Activity activity)
    {
        Adjust.OnResume();
        return;
    }

    public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
    { }

    public void OnActivityDestroyed(Activity activity)
    { }

    public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
    { }

    public void OnActivityStarted(Activity activity)
    { }

    public void OnActivityStopped(Activity activity)
    { }
}
