// Stand-in for Android.Provider.Settings of Mono.Android: the device's secure settings.
using System;
using Android.Content;

namespace Android.Provider
{
	public static partial class Settings
	{
		public static partial class Secure
		{
			public const string AndroidId = "android_id";

			static readonly string androidId = Guid.NewGuid().ToString("N").Substring(0, 16);

			/// <summary>The device's id, made once per process.</summary>
			public static string GetString(ContentResolver resolver, string name) => name == AndroidId ? androidId : null;
		}

		public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
		public const string ActionAppNotificationSettings = "android.settings.APP_NOTIFICATION_SETTINGS";
		public const string ExtraAppPackage = "android.provider.extra.APP_PACKAGE";
	}
}
