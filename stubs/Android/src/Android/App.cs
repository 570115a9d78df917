// Stand-in for Android.App of Mono.Android: Application, Activity, Service, notifications and
// the manifest attributes, as the app calls them. ActivityThread plays the system's part:
// it makes the app and its activity and drives their lifecycle on the main loop.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	[Register("android/app/Application", DoNotGenerateAcw = true)]
	public partial class Application : ContextWrapper
	{
		static Context context;
		readonly List<IActivityLifecycleCallbacks> lifecycleCallbacks = new List<IActivityLifecycleCallbacks>();

		public Application() { context = this; }
		protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { context = this; }

		/// <summary>The process's application context; the app's Application once Android has made it.</summary>
		public static Context Context => context ??= new Application();

		public virtual void OnCreate() { }
		public virtual void OnTerminate() { }

		public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => lifecycleCallbacks.Add(callback);
		public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => lifecycleCallbacks.Remove(callback);
		internal IReadOnlyList<IActivityLifecycleCallbacks> LifecycleCallbacks => lifecycleCallbacks.ToArray();

		public interface IActivityLifecycleCallbacks : IJavaObject
		{
			void OnActivityCreated(Activity activity, Bundle savedInstanceState);
			void OnActivityDestroyed(Activity activity);
			void OnActivityPaused(Activity activity);
			void OnActivityResumed(Activity activity);
			void OnActivitySaveInstanceState(Activity activity, Bundle outState);
			void OnActivityStarted(Activity activity);
			void OnActivityStopped(Activity activity);
		}
	}

	public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

	[Register("android/app/Activity", DoNotGenerateAcw = true)]
	public partial class Activity : ContextWrapper
	{
		public Activity() { }
		protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public Application Application { get; internal set; }
		public Intent Intent { get; set; } = new Intent(Content.Intent.ActionMain);
		public Window Window { get; } = new Window();
		public bool IsFinishing { get; private set; }
		public bool IsDestroyed { get; private set; }
		public View ContentView { get; private set; }
		public virtual WindowManagerLayoutParams WindowManagerAttributes { get; } = new WindowManagerLayoutParams();

		public void SetContentView(View view)
		{
			ContentView?.Attach(false);
			ContentView = view;
			Window.DecorView = view;
			view?.Attach(true);
		}

		/// <summary>
		/// Finish only marks the activity here; on Android the system then pauses, stops and
		/// destroys it, so OnPause, OnStop and OnDestroy never follow in this stub.
		/// </summary>
		public virtual void Finish() => IsFinishing = true;
		/// <summary>
		/// The action is always posted here, even when called on the main thread; Android runs it
		/// at once when called from the UI thread.
		/// </summary>
		public void RunOnUiThread(Action action) => new Handler(Looper.MainLooper).Post(action);
		/// <summary>
		/// Back with nothing left to go back to: as Android 12 and later do for a task's root
		/// activity, the task goes to the background rather than the activity finishing; the
		/// stand-in has no background to show, so the activity stays as it is.
		/// </summary>
		public virtual void OnBackPressed() { }

		/// <summary>
		/// Nothing here checks that an override calls the base method, unlike Android, which throws
		/// SuperNotCalledException; an override that skips it only leaves the lifecycle callbacks
		/// uncalled.
		/// </summary>
		protected virtual void OnCreate(Bundle savedInstanceState) => Each(c => c.OnActivityCreated(this, savedInstanceState));
		protected virtual void OnStart() => Each(c => c.OnActivityStarted(this));
		protected virtual void OnResume() => Each(c => c.OnActivityResumed(this));
		protected virtual void OnPause() => Each(c => c.OnActivityPaused(this));
		protected virtual void OnStop() => Each(c => c.OnActivityStopped(this));
		protected virtual void OnDestroy()
		{
			IsDestroyed = true;
			Each(c => c.OnActivityDestroyed(this));
		}

		protected virtual void OnNewIntent(Intent intent) { }
		protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Content.PM.Permission[] grantResults) { }
		public virtual void OnConfigurationChanged(Content.Res.Configuration newConfig) { }

		void Each(Action<Application.IActivityLifecycleCallbacks> call)
		{
			if (Application == null)
				return;
			foreach (var callback in Application.LifecycleCallbacks)
				call(callback);
		}

		internal void Create(Bundle state) => OnCreate(state);
		internal void Start() => OnStart();
		internal void Resume() => OnResume();
		internal void Pause() => OnPause();
		internal void Stop() => OnStop();
		internal void Destroy() => OnDestroy();
		/// <summary>
		/// Intent is replaced before OnNewIntent runs in this stub; on Android the activity's
		/// Intent stays the old one unless the app calls SetIntent.
		/// </summary>
		internal void NewIntent(Intent intent)
		{
			Intent = intent;
			OnNewIntent(intent);
		}

		internal void ActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
	}

	public sealed partial class WindowManagerLayoutParams : Java.Lang.Object
	{
		public Android.Views.SoftInput SoftInputMode { get; set; }
	}

	/// <summary>The system's side of starting an app: makes the Application and the activity and runs their lifecycle on the main loop.</summary>
	public static partial class ActivityThread
	{
		static readonly List<Activity> activities = new List<Activity>();

		public static Activity CurrentActivity
		{
			get { lock (activities) return activities.Count == 0 ? null : activities[activities.Count - 1]; }
		}

		internal static void StartActivity(Context context, Intent intent)
		{
			var current = CurrentActivity;
			if (current != null && intent.Component != null && intent.Component.IsInstanceOfType(current)) {
				new Handler(Looper.MainLooper).Post(() => current.NewIntent(intent));
				return;
			}
			// Any other intent is only logged: no activity is made and nothing throws, whereas
			// Android starts the target or throws ActivityNotFoundException when nothing matches.
			Console.WriteLine("I/ActivityManager: START act=" + intent.Action + (intent.Data != null ? " dat=" + intent.Data : "") + (intent.Type != null ? " typ=" + intent.Type : ""));
		}

		/// <summary>Starts the app as the launcher does: Application.OnCreate, then the activity's OnCreate, OnStart and OnResume.</summary>
		public static TActivity Launch<TApplication, TActivity>(Intent intent = null)
			where TApplication : Application where TActivity : Activity
		{
			// Mono on the phone runs BinaryFormatter; .NET turns it off unless the app's runtime allows it.
			AppContext.SetSwitch("System.Runtime.Serialization.EnableUnsafeBinaryFormatterSerialization", true);
			TActivity activity = null;
			Exception error = null;
			using var done = new System.Threading.ManualResetEventSlim();
			new Handler(Looper.MainLooper).Post(() => {
				try {
					var app = Activate<TApplication>();
					app.OnCreate();
					activity = Activate<TActivity>();
					activity.Application = app;
					if (intent != null)
						activity.Intent = intent;
					lock (activities)
						activities.Add(activity);
					activity.Create(null);
					activity.Start();
					activity.Resume();
				} catch (Exception e) {
					error = e;
				} finally {
					done.Set();
				}
			});
			done.Wait();
			if (error != null)
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
			return activity;
		}

		/// <summary>
		/// Makes an app component as Android does: through its (IntPtr, JniHandleOwnership) constructor,
		/// for a Java object made for it, or else its parameterless one.
		/// </summary>
		static T Activate<T>() where T : Java.Lang.Object
		{
			const System.Reflection.BindingFlags any = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
			var peer = typeof(T).GetConstructor(any, null, new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null);
			try {
				if (peer != null && peer.DeclaringType == typeof(T))
					return (T)peer.Invoke(new object[] { Java.Interop.JavaVm.Ref(new object()), JniHandleOwnership.DoNotTransfer });
				return (T)Activator.CreateInstance(typeof(T), true);
			} catch (System.Reflection.TargetInvocationException e) when (e.InnerException != null) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		/// <summary>The app goes to the background (home pressed) or comes back.</summary>
		public static void Background(Activity activity) => new Handler(Looper.MainLooper).Post(() => { activity.Pause(); activity.Stop(); });
		public static void Foreground(Activity activity) => new Handler(Looper.MainLooper).Post(() => { activity.Start(); activity.Resume(); });
		public static void DeliverIntent(Activity activity, Intent intent) => new Handler(Looper.MainLooper).Post(() => activity.NewIntent(intent));
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed partial class ApplicationAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed partial class ActivityAttribute : Attribute
	{
		public bool MainLauncher { get; set; }
		public Content.PM.LaunchMode LaunchMode { get; set; }
		public Content.PM.ConfigChanges ConfigurationChanges { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed partial class ServiceAttribute : Attribute
	{
		public bool Exported { get; set; }
		public string Name { get; set; }
		public bool Enabled { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed partial class MetaDataAttribute : Attribute
	{
		public MetaDataAttribute(string name) { Name = name; }
		public string Name { get; }
		public string Value { get; set; }
		public string Resource { get; set; }
	}

	[Register("android/app/Service", DoNotGenerateAcw = true)]
	public abstract partial class Service : ContextWrapper
	{
		protected Service() { }
		protected Service(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public virtual void OnCreate() { }
		public virtual void OnDestroy() { }
	}

	public enum NotificationImportance { None = 0, Min = 1, Low = 2, Default = 3, High = 4, Max = 5 }

	public sealed partial class NotificationChannel : Java.Lang.Object
	{
		public NotificationChannel(string id, string name, NotificationImportance importance) { Id = id; Name = name; Importance = importance; }
		public string Id { get; }
		public string Name { get; }
		public NotificationImportance Importance { get; }
		public string Description { get; set; }
	}

	public sealed partial class Notification : Java.Lang.Object
	{
		internal Notification(string title, string text, PendingIntent intent) { Title = title; Text = text; ContentIntent = intent; }
		public string Title { get; }
		public string Text { get; }
		public PendingIntent ContentIntent { get; }
	}

	/// <summary>The status bar: notifications shown are kept (and printed) until cancelled.</summary>
	public sealed partial class NotificationManager : Java.Lang.Object
	{
		readonly Dictionary<string, NotificationChannel> channels = new Dictionary<string, NotificationChannel>();
		readonly Dictionary<int, Notification> active = new Dictionary<int, Notification>();

		public IReadOnlyDictionary<int, Notification> ActiveNotifications
		{
			get { lock (active) return new Dictionary<int, Notification>(active); }
		}

		/// <summary>
		/// Always true in this stub; on Android it follows the user's notification setting for the
		/// app.
		/// </summary>
		public bool AreNotificationsEnabled() => true;

		public void CreateNotificationChannel(NotificationChannel channel)
		{
			lock (channels)
				channels[channel.Id] = channel;
		}

		public NotificationChannel GetNotificationChannel(string channelId)
		{
			lock (channels)
				return channels.TryGetValue(channelId, out var c) ? c : null;
		}

		public void Notify(int id, Notification notification)
		{
			lock (active)
				active[id] = notification;
			Console.WriteLine($"I/Notification: [{id}] {notification.Title}: {notification.Text}");
		}

		public void Cancel(int id)
		{
			lock (active)
				active.Remove(id);
		}

		public void CancelAll()
		{
			lock (active)
				active.Clear();
		}
	}

	[Flags]
	public enum PendingIntentFlags { OneShot = 1073741824, UpdateCurrent = 134217728, Immutable = 67108864, CancelCurrent = 268435456 }

	public sealed partial class PendingIntent : Java.Lang.Object
	{
		PendingIntent(Context context, Intent intent) { Context = context; Intent = intent; }
		public Context Context { get; }
		public Intent Intent { get; }
		/// <summary>
		/// requestCode and flags are ignored, and each call makes a new PendingIntent; Android
		/// reuses a matching one and, for apps targeting Android 12 or later, throws unless
		/// Immutable or Mutable is given.
		/// </summary>
		public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, intent);
		public void Send() => Context.StartActivity(Intent);
	}
}
