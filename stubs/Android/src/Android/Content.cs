// Stand-in for Android.Content and Android.Content.Res of Mono.Android: contexts, intents,
// preferences, resources and themes, as the app calls them.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
	[Register("android/content/Context", DoNotGenerateAcw = true)]
	public abstract partial class Context : Java.Lang.Object
	{
		static readonly Dictionary<string, SharedPreferences> preferences = new Dictionary<string, SharedPreferences>();

		public const string InputMethodService = "input_method";
		public const string NotificationService = "notification";
		public const string ConnectivityService = "connectivity";
		public const string WindowService = "window";
		public const string ClipboardService = "clipboard";

		protected Context() { }
		protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public virtual Resources Resources => Resources.System;
		public virtual Resources.Theme Theme => Resources.SystemTheme;
		public virtual string PackageName => "com.galralio.app";
		public virtual Context ApplicationContext => Android.App.Application.Context;
		public virtual ContentResolver ContentResolver { get; } = new ContentResolver();
		public virtual PM.PackageManager PackageManager { get; } = new PM.PackageManager();
		public virtual AssetManager Assets { get; } = new AssetManager();
		public virtual Java.IO.File FilesDir => Dir("files");
		public virtual Java.IO.File CacheDir => Dir("cache");

		static Java.IO.File Dir(string name)
		{
			var path = Path.Combine(AppContext.BaseDirectory, "data", name);
			Directory.CreateDirectory(path);
			return new Java.IO.File(path);
		}

		public virtual Java.Lang.Object GetSystemService(string name) => SystemServices.Get(name);

		public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
		{
			lock (preferences) {
				if (!preferences.TryGetValue(name, out var prefs))
					preferences[name] = prefs = new SharedPreferences();
				return prefs;
			}
		}

		public virtual void StartActivity(Intent intent) => Android.App.ActivityThread.StartActivity(this, intent);
		public string GetString(int resId) => Resources.GetString(resId);
	}

	public enum FileCreationMode { Private = 0, Append = 32768 }

	[Register("android/content/ContextWrapper", DoNotGenerateAcw = true)]
	public partial class ContextWrapper : Context
	{
		public ContextWrapper(Context baseContext) { BaseContext = baseContext; }
		protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		protected ContextWrapper() { }
		public virtual Context BaseContext { get; private set; }
	}

	static class SystemServices
	{
		static readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object>();

		public static Java.Lang.Object Get(string name)
		{
			lock (services) {
				if (!services.TryGetValue(name, out var service)) {
					// A ClipboardService name gives null in this stub, unlike Android, which
					// returns a ClipboardManager.
					service = name switch
					{
						Context.InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
						Context.NotificationService => new Android.App.NotificationManager(),
						Context.ConnectivityService => new Android.Net.ConnectivityManager(),
						Context.WindowService => new Android.Views.WindowManager(),
						Context.ActivityService => new Android.App.ActivityManager(),
						_ => null,
					};
					if (service != null)
						services[name] = service;
				}
				return service;
			}
		}
	}

	public partial class ContentResolver : Java.Lang.Object
	{
	}

	[Register("android/content/Intent", DoNotGenerateAcw = true)]
	public partial class Intent : Java.Lang.Object
	{
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionMain = "android.intent.action.MAIN";
		public const string CategoryDefault = "android.intent.category.DEFAULT";
		public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
		public const string CategoryLauncher = "android.intent.category.LAUNCHER";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraStream = "android.intent.extra.STREAM";

		public Intent() { }
		public Intent(string action) { Action = action; }
		public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
		/// <summary>
		/// Component holds the activity's Type here, where Android keeps a ComponentName.
		/// </summary>
		public Intent(Context packageContext, Type type) { Component = type; }

		public string Action { get; set; }
		public Android.Net.Uri Data { get; set; }
		public Type Component { get; }
		public ActivityFlags Flags { get; set; }
		public Bundle Extras { get; private set; }
		public string Type { get; private set; }

		public Intent SetAction(string action) { Action = action; return this; }
		public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
		public Intent SetType(string type) { Type = type; return this; }
		public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
		public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }

		public Intent PutExtra(string name, string value) { (Extras ??= new Bundle()).PutString(name, value); return this; }
		public Intent PutExtra(string name, int value) { (Extras ??= new Bundle()).PutInt(name, value); return this; }
		public Intent PutExtra(string name, bool value) { (Extras ??= new Bundle()).PutBoolean(name, value); return this; }
		public Intent PutExtras(Bundle extras) { (Extras ??= new Bundle()).PutAll(extras); return this; }
		public string GetStringExtra(string name) => Extras?.GetString(name);
		public bool HasExtra(string name) => Extras?.ContainsKey(name) ?? false;

		/// <summary>
		/// The target itself is returned in this stub, so the title is dropped; Android wraps the
		/// target in a new chooser intent.
		/// </summary>
		public static Intent CreateChooser(Intent target, string title) => target;
	}

	[Flags]
	public enum ActivityFlags { ExcludeFromRecents = 8388608, NewTask = 268435456, ClearTop = 67108864, SingleTop = 536870912, ClearTask = 32768, GrantReadUriPermission = 1, NoHistory = 1073741824 }

	public interface ISharedPreferences : IJavaObject
	{
		string GetString(string key, string defValue);
		bool GetBoolean(string key, bool defValue);
		int GetInt(string key, int defValue);
		long GetLong(string key, long defValue);
		bool Contains(string key);
		ISharedPreferencesEditor Edit();
	}

	public interface ISharedPreferencesEditor : IJavaObject
	{
		ISharedPreferencesEditor PutString(string key, string value);
		ISharedPreferencesEditor PutBoolean(string key, bool value);
		ISharedPreferencesEditor PutInt(string key, int value);
		ISharedPreferencesEditor PutLong(string key, long value);
		ISharedPreferencesEditor Remove(string key);
		ISharedPreferencesEditor Clear();
		bool Commit();
		void Apply();
	}

	/// <summary>Preferences kept in memory for the life of the process.</summary>
	public partial class SharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		T Get<T>(string key, T defValue)
		{
			// A stored value of another type gives defValue in this stub, unlike Android, which
			// throws ClassCastException.
			lock (values)
				return values.TryGetValue(key, out var v) && v is T t ? t : defValue;
		}

		public string GetString(string key, string defValue) => Get(key, defValue);
		public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
		public int GetInt(string key, int defValue) => Get(key, defValue);
		public long GetLong(string key, long defValue) => Get(key, defValue);

		public bool Contains(string key)
		{
			lock (values)
				return values.ContainsKey(key);
		}

		public ISharedPreferencesEditor Edit() => new Editor(this);

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferences owner;
			readonly List<Action<Dictionary<string, object>>> edits = new List<Action<Dictionary<string, object>>>();

			public Editor(SharedPreferences owner) { this.owner = owner; }

			ISharedPreferencesEditor Add(Action<Dictionary<string, object>> edit) { edits.Add(edit); return this; }
			public ISharedPreferencesEditor PutString(string key, string value) => Add(d => { if (value == null) d.Remove(key); else d[key] = value; });
			public ISharedPreferencesEditor PutBoolean(string key, bool value) => Add(d => d[key] = value);
			public ISharedPreferencesEditor PutInt(string key, int value) => Add(d => d[key] = value);
			public ISharedPreferencesEditor PutLong(string key, long value) => Add(d => d[key] = value);
			public ISharedPreferencesEditor Remove(string key) => Add(d => d.Remove(key));
			public ISharedPreferencesEditor Clear() => Add(d => d.Clear());

			/// <summary>
			/// Edits run in the order they were made, so a Clear after a Put drops that Put;
			/// Android always does the Clear first, whatever the order. Nothing is written to disk.
			/// </summary>
			public bool Commit()
			{
				lock (owner.values)
					foreach (var edit in edits)
						edit(owner.values);
				edits.Clear();
				return true;
			}

			/// <summary>
			/// Apply commits at once on the calling thread; Android updates memory at once but
			/// writes to disk in the background.
			/// </summary>
			public void Apply() => Commit();
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed partial class ContentProviderAttribute : Attribute
	{
		public ContentProviderAttribute(string[] authorities) { Authorities = authorities; }
		public string[] Authorities { get; }
		public bool Exported { get; set; }
		public bool GrantUriPermissions { get; set; }
		public string Name { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed partial class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute(string[] actions) { Actions = actions; }
		public string[] Actions { get; }
		public string[] Categories { get; set; }
		public string DataScheme { get; set; }
		public string DataHost { get; set; }
		public string DataPathPrefix { get; set; }
		public string[] DataSchemes { get; set; }
		public string[] DataHosts { get; set; }
		public bool AutoVerify { get; set; }
		public int Priority { get; set; }
	}

	public abstract partial class ContentProvider : Java.Lang.Object
	{
		public Context Context => Android.App.Application.Context;
		public virtual bool OnCreate() => true;
	}
}

namespace Android.Content.PM
{
	public enum Permission { Denied = -1, Granted = 0 }
	public enum ConfigChanges { Orientation = 128, ScreenSize = 1024, UiMode = 512, ScreenLayout = 256, SmallestScreenSize = 2048, Density = 4096, Keyboard = 16, KeyboardHidden = 32, Locale = 4, LayoutDirection = 8192, FontScale = 1073741824 }
	public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }
	public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }
}

namespace Android.Content.PM
{
	public partial class PackageManager : Java.Lang.Object
	{
	}
}

namespace Android.Content.Res
{
	/// <summary>The device's resources: its display is a 1080 x 2340 phone screen at 440 dpi.</summary>
	[Register("android/content/res/Resources", DoNotGenerateAcw = true)]
	public partial class Resources : Java.Lang.Object
	{
		public static Resources System { get; } = new Resources();
		internal static Theme SystemTheme { get; } = new Theme();

		public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics {
			Density = 2.75f, ScaledDensity = 2.75f, DensityDpi = 440, WidthPixels = 1080, HeightPixels = 2340, Xdpi = 440, Ydpi = 440,
		};

		public Configuration Configuration { get; } = new Configuration();

		/// <summary>Colours of the app's resources: none are known here, so each is the theme's text colour.</summary>
		public Android.Graphics.Color GetColor(int id) => Android.Graphics.Color.Black;
		public Android.Graphics.Color GetColor(int id, Theme theme) => GetColor(id);
		public string GetString(int id) => "@" + id;
		/// <summary>
		/// Always 0 here; Android returns the dimension converted to pixels or throws for an
		/// unknown id.
		/// </summary>
		public int GetDimensionPixelSize(int id) => 0;


		public sealed partial class Theme : Java.Lang.Object
		{
			/// <summary>
			/// The arrays give only the caller's defaults, and ResolveAttribute always fails, since
			/// this stub's theme holds no attributes.
			/// </summary>
			public TypedArray ObtainStyledAttributes(int resid, int[] attrs) => new TypedArray(attrs.Length);
			public TypedArray ObtainStyledAttributes(int[] attrs) => new TypedArray(attrs.Length);
			public bool ResolveAttribute(int resid, Android.Util.TypedValue outValue, bool resolveRefs) => false;
		}
	}

	public sealed partial class Configuration : Java.Lang.Object
	{
		public UiMode UiMode { get; set; } = UiMode.NightNo;
		public float FontScale { get; set; } = 1;
	}

	[Flags]
	public enum UiMode { NightUndefined = 0, NightNo = 16, NightYes = 32, NightMask = 48 }

	public sealed partial class TypedArray : Java.Lang.Object
	{
		readonly int length;

		internal TypedArray(int length) { this.length = length; }

		public int Length() => length;
		public Android.Graphics.Color GetColor(int index, int defValue) => new Android.Graphics.Color(defValue);
		public int GetResourceId(int index, int defValue) => defValue;
		public float GetDimension(int index, float defValue) => defValue;
		public void Recycle() { }
	}

	public partial class ColorStateList : Java.Lang.Object
	{
		readonly int[][] states;
		readonly int[] colors;

		public ColorStateList(int[][] states, int[] colors) { this.states = states; this.colors = colors; }

		public int DefaultColor => colors.Length > 0 ? colors[colors.Length - 1] : 0;
		public static ColorStateList ValueOf(Android.Graphics.Color color) => new ColorStateList(new[] { new int[0] }, new int[] { color.ToArgb() });

		public int GetColorForState(int[] stateSet, int defaultColor)
		{
			for (var i = 0; i < states.Length; i++) {
				var match = true;
				foreach (var s in states[i])
					match &= s > 0 ? Array.IndexOf(stateSet ?? new int[0], s) >= 0 : Array.IndexOf(stateSet ?? new int[0], -s) < 0;
				if (match)
					return colors[i];
			}
			return defaultColor;
		}
	}

	public partial class AssetManager : Java.Lang.Object
	{
		public Stream Open(string fileName) => File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Assets", fileName));
	}
}
