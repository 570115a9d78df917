// Stand-in for Android.OS of Mono.Android (Bundle, Build), as the app calls it.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS
{
	[Register("android/os/Bundle", DoNotGenerateAcw = true)]
	public sealed partial class Bundle : Java.Lang.Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public Bundle() { }

		public bool ContainsKey(string key) => values.ContainsKey(key);
		public ICollection<string> KeySet() => values.Keys;
		void Put(string key, object value) => values[key] = value;
		public void PutString(string key, string value) => values[key] = value;
		public void PutInt(string key, int value) => values[key] = value;
		public void PutBoolean(string key, bool value) => values[key] = value;
		public string GetString(string key) => values.TryGetValue(key, out var v) ? v as string : null;
		public int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
		public bool GetBoolean(string key) => values.TryGetValue(key, out var v) && v is bool b && b;
		/// <summary>
		/// An int or bool comes back as a Java string of its text, where Android gives a boxed Java
		/// Integer or Boolean.
		/// </summary>
		public Java.Lang.Object Get(string key) => values.TryGetValue(key, out var v) ? v as Java.Lang.Object ?? (v == null ? null : new Java.Lang.String(v.ToString())) : null;

		public void PutAll(Bundle bundle)
		{
			if (bundle != null)
				foreach (var pair in bundle.values)
					values[pair.Key] = pair.Value;
		}
	}

	public enum BuildVersionCodes { Lollipop = 21, M = 23, N = 24, O = 26, OMr1 = 27, P = 28, Q = 29, R = 30, S = 31, Tiramisu = 33 }

	/// <summary>The device: a phone on Android 13.</summary>
	public static partial class Build
	{
		public static string Manufacturer => "Google";
		public static string Model => "Pixel 7";
		public static string Brand => "google";
		public static string Device => "panther";
		public static string Product => "panther";
		public static string Serial => "unknown";

		public static partial class VERSION
		{
			public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;
			public static string Release => "13";
		}
	}
}
