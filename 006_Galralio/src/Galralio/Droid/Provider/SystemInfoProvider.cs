/*
 * Reports two device conditions. One is whether Google Play services are usable, with the reason
 * logged when they are not. The other is whether the system has restricted this app's background
 * work.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Serilog;

namespace Galralio.Droid.Provider;

public static class SystemInfoProvider
{
    public static bool IsGoogleServicesAvailable(Context context)
    {
        var googlePlayServicesAvailability = Android.Gms.Common.GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(context);
        if (googlePlayServicesAvailability != Android.Gms.Common.ConnectionResult.Success)
        {
            // A user-resolvable error is logged with its description, and any other non-success
            // code is logged as an unsupported device. Both paths return false.
            if (Android.Gms.Common.GoogleApiAvailability.Instance.IsUserResolvableError(googlePlayServicesAvailability))
            {
                Log.Logger.Information("IsGooglePlayServicesAvailable: {Error}", Android.Gms.Common.GoogleApiAvailability.Instance.GetErrorString(googlePlayServicesAvailability));
            }
            else
            {
                Log.Logger.Information("IsGooglePlayServicesAvailable: This device is not supported");
            }
            return false;
        }
        else
        {
            Log.Logger.Information("IsGooglePlayServicesAvailable: Google Play Services is available.");
            return true;
        }
    }

    public static bool IsBackgroundRestricted(Context context)
    {
        // IsBackgroundRestricted exists only from API 28, so older versions always report false.
        if ((int)Build.VERSION.SdkInt >= 28)
        {
            var activityManager = (ActivityManager)context.GetSystemService(Context.ActivityService);
                    
            return activityManager != null && activityManager.IsBackgroundRestricted;
        }

        return false;
    }
}
