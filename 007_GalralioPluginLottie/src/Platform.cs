/*
 * Keeps the Android context given to Init in a private static field.
 */
using Android.Content;

namespace Galralio.Plugin.Lottie
{
    public static class Platform
    {
	    private static Android.Content.Context context;

	    // Pass in the current context
	    public static void Init(Android.Content.Context context) => Platform.context = context;
    }
}
