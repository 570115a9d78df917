// Stand-in for Google's Android libraries the app calls: Gms Tasks and Common (Play services),
// the advertising id client, Firebase (app, messaging), Play Core (review, app update) and
// Material (text input layout, tabs). Plain stand-ins of device services: Play services are
// present; there is no Play Store here, so a review flow and an update check end with their
// "store not found" / "no update" answers; Firebase messaging has a device token and delivers
// messages that a test hands it.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Gms.Tasks
{
	public interface IOnSuccessListener : IJavaObject { void OnSuccess(Java.Lang.Object result); }
	public interface IOnFailureListener : IJavaObject { void OnFailure(Java.Lang.Exception e); }
	public interface IOnCompleteListener : IJavaObject { void OnComplete(Task task); }
	public interface IOnCanceledListener : IJavaObject { void OnCanceled(); }

	/// <summary>A Play services task: completes once; listeners added before or after hear of it on the main loop.</summary>
	public abstract partial class Task : Java.Lang.Object
	{
		public abstract bool IsComplete { get; }
		public abstract bool IsSuccessful { get; }
		public abstract bool IsCanceled { get; }
		public abstract Java.Lang.Object Result { get; }
		public abstract Java.Lang.Exception Exception { get; }
		public abstract Task AddOnSuccessListener(IOnSuccessListener listener);
		public abstract Task AddOnFailureListener(IOnFailureListener listener);
		public abstract Task AddOnCompleteListener(IOnCompleteListener listener);
		public abstract Task AddOnCanceledListener(IOnCanceledListener listener);
	}

	public sealed partial class TaskCompletionSource : Java.Lang.Object
	{
		readonly CompletedTask task = new CompletedTask();
		public Task Task => task;
		public void SetResult(Java.Lang.Object result) => task.Complete(result, null, false);
		public void SetException(Java.Lang.Exception e) => task.Complete(null, e, false);
		public void SetCanceled() => task.Complete(null, null, true);

		sealed class CompletedTask : Task
		{
			readonly List<Action> pending = new List<Action>();
			bool complete;
			bool canceled;
			Java.Lang.Object result;
			Java.Lang.Exception exception;

			public override bool IsComplete => complete;
			public override bool IsSuccessful => complete && !canceled && exception == null;
			public override bool IsCanceled => canceled;
			/// <summary>
			/// A failed, canceled or unfinished task throws a plain RuntimeException in this stub;
			/// Play services throws RuntimeExecutionException wrapping the failure,
			/// CancellationException when canceled and IllegalStateException when not complete.
			/// </summary>
			public override Java.Lang.Object Result => IsSuccessful ? result : throw new Java.Lang.RuntimeException(exception?.Message ?? "Task is not yet complete");
			public override Java.Lang.Exception Exception => exception;

			internal void Complete(Java.Lang.Object value, Java.Lang.Exception error, bool cancel)
			{
				Action[] run;
				lock (pending) {
					if (complete)
						throw new Java.Lang.IllegalStateException("Task is already complete");
					complete = true;
					result = value;
					exception = error;
					canceled = cancel;
					run = pending.ToArray();
					pending.Clear();
				}
				foreach (var a in run)
					Post(a);
			}

			static void Post(Action a) => new Handler(Looper.MainLooper).Post(a);

			Task When(Action action)
			{
				lock (pending) {
					if (!complete) {
						pending.Add(action);
						return this;
					}
				}
				Post(action);
				return this;
			}

			public override Task AddOnSuccessListener(IOnSuccessListener listener) => When(() => { if (IsSuccessful) listener.OnSuccess(result); });
			public override Task AddOnFailureListener(IOnFailureListener listener) => When(() => { if (exception != null) listener.OnFailure(exception); });
			public override Task AddOnCompleteListener(IOnCompleteListener listener) => When(() => listener.OnComplete(this));
			public override Task AddOnCanceledListener(IOnCanceledListener listener) => When(() => { if (canceled) listener.OnCanceled(); });
		}
	}

	public static partial class Tasks
	{
		public static Task ForResult(Java.Lang.Object result)
		{
			var source = new TaskCompletionSource();
			source.SetResult(result);
			return source.Task;
		}

		public static Task ForException(Java.Lang.Exception e)
		{
			var source = new TaskCompletionSource();
			source.SetException(e);
			return source.Task;
		}
	}
}

namespace Android.Gms.Common
{
	public static partial class ConnectionResult
	{
		public const int Success = 0;
		public const int ServiceMissing = 1;
		public const int ServiceVersionUpdateRequired = 2;
		public const int ServiceDisabled = 3;
	}

	/// <summary>Play services are present and up to date on this device.</summary>
	public partial class GoogleApiAvailability : Java.Lang.Object
	{
		public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();
		/// <summary>
		/// Always Success in this stub, whatever the device; Play services checks whether the
		/// services app is installed, enabled and current.
		/// </summary>
		public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;
		public bool IsUserResolvableError(int errorCode) => errorCode == ConnectionResult.ServiceMissing || errorCode == ConnectionResult.ServiceVersionUpdateRequired || errorCode == ConnectionResult.ServiceDisabled;
		public string GetErrorString(int errorCode) => errorCode switch
		{
			ConnectionResult.Success => "SUCCESS",
			ConnectionResult.ServiceMissing => "SERVICE_MISSING",
			ConnectionResult.ServiceVersionUpdateRequired => "SERVICE_VERSION_UPDATE_REQUIRED",
			ConnectionResult.ServiceDisabled => "SERVICE_DISABLED",
			_ => "UNKNOWN_ERROR_CODE(" + errorCode + ")",
		};
	}
}

namespace Google.Ads.Identifier
{
	/// <summary>The device's advertising id: made once per process, ad tracking not limited.</summary>
	public static partial class AdvertisingIdClient
	{
		/// <summary>
		/// Made fresh for each process and returned at once on any thread; the real client reads a
		/// stable id from Play services and throws IllegalStateException when called on the main
		/// thread.
		/// </summary>
		static readonly Info info = new Info(Guid.NewGuid().ToString(), false);

		public static Info GetAdvertisingIdInfo(Context context) => info;

		public sealed partial class Info : Java.Lang.Object
		{
			public Info(string advertisingId, bool limitAdTrackingEnabled) { Id = advertisingId; IsLimitAdTrackingEnabled = limitAdTrackingEnabled; }
			public string Id { get; }
			public bool IsLimitAdTrackingEnabled { get; }
		}
	}
}

namespace Firebase
{
	public sealed partial class FirebaseApp : Java.Lang.Object
	{
		static FirebaseApp instance;
		FirebaseApp() { }
		/// <summary>
		/// Never null in this stub; Firebase returns null when the app's resources hold no Firebase
		/// options.
		/// </summary>
		public static FirebaseApp InitializeApp(Context context) => instance ??= new FirebaseApp();
		public static FirebaseApp Instance => instance ?? throw new Java.Lang.IllegalStateException("Default FirebaseApp is not initialized in this process. Make sure to call FirebaseApp.initializeApp(Context) first.");
	}
}

namespace Firebase.Messaging
{
	/// <summary>The device's messaging: a token made once per process; messages that arrive go to the app's service.</summary>
	public partial class FirebaseMessaging : Java.Lang.Object
	{
		/// <summary>
		/// A new token each process here, while Firebase keeps the token across restarts until it
		/// is deleted.
		/// </summary>
		static readonly string token = Guid.NewGuid().ToString("N") + ":" + Guid.NewGuid().ToString("N");

		public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();
		public bool AutoInitEnabled { get; set; } = true;
		public Android.Gms.Tasks.Task GetToken() => Android.Gms.Tasks.Tasks.ForResult(new Java.Lang.String(token));
		/// <summary>
		/// Nothing is deleted in this stub, so GetToken keeps returning the same token; with
		/// Firebase a new one is made after deletion.
		/// </summary>
		public Android.Gms.Tasks.Task DeleteToken() => Android.Gms.Tasks.Tasks.ForResult(null);
		public Android.Gms.Tasks.Task SubscribeToTopic(string topic) => Android.Gms.Tasks.Tasks.ForResult(null);
	}

	public partial class FirebaseMessagingService : Service
	{
		public FirebaseMessagingService() { }
		protected FirebaseMessagingService(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public virtual void OnMessageReceived(RemoteMessage message) { }
		public virtual void OnNewToken(string token) { }

		/// <summary>A message arrives: its data (and notification, under the gcm.notification keys) become a RemoteMessage for OnMessageReceived.</summary>
		public virtual void HandleIntent(Intent intent)
		{
			var builder = new RemoteMessage.Builder(PackageName);
			string title = null, body = null, image = null;
			if (intent.Extras != null)
				foreach (var key in intent.Extras.KeySet()) {
					var value = intent.Extras.Get(key)?.ToString();
					switch (key) {
					case "gcm.notification.title": title = value; break;
					case "gcm.notification.body": body = value; break;
					case "gcm.notification.image": image = value; break;
					// Every other key goes into Data here, including reserved google. and gcm.
					// keys that Firebase keeps out of the message data; and OnMessageReceived is
					// always called, while Firebase shows a notification message itself when the
					// app is in the background.
					default: builder.AddData(key, value); break;
					}
				}
			if (title != null || body != null)
				builder.SetNotification(new RemoteMessage.Notification(title, body, image));
			OnMessageReceived(builder.Build());
		}
	}

	public sealed partial class RemoteMessage : Java.Lang.Object
	{
		readonly Notification notification;

		RemoteMessage(string to, IDictionary<string, string> data, Notification notification)
		{
			To = to;
			Data = data;
			this.notification = notification;
		}

		public string To { get; }
		public IDictionary<string, string> Data { get; }
		/// <summary>
		/// A random id in this stub rather than the id the message carried.
		/// </summary>
		public string MessageId { get; } = Guid.NewGuid().ToString("N");
		public Notification GetNotification() => notification;

		public sealed partial class Notification : Java.Lang.Object
		{
			public Notification(string title, string body, string imageUrl) { Title = title; Body = body; ImageUrl = imageUrl == null ? null : Android.Net.Uri.Parse(imageUrl); }
			public string Title { get; }
			public string Body { get; }
			public Android.Net.Uri ImageUrl { get; }
		}

		public sealed partial class Builder : Java.Lang.Object
		{
			readonly string to;
			readonly Dictionary<string, string> data = new Dictionary<string, string>();
			Notification notification;

			public Builder(string to) { this.to = to; }
			public Builder AddData(string key, string value) { data[key] = value; return this; }
			public Builder SetData(IDictionary<string, string> values) { data.Clear(); foreach (var p in values) data[p.Key] = p.Value; return this; }
			public Builder SetNotification(Notification value) { notification = value; return this; }
			public RemoteMessage Build() => new RemoteMessage(to, new Dictionary<string, string>(data), notification);
		}
	}
}

namespace Xamarin.Google.Android.Play.Core.Review
{
	public sealed partial class ReviewInfo : Java.Lang.Object { }

	public static partial class ReviewErrorCode
	{
		public const int NoError = 0;
		public const int PlayStoreNotFound = -1;
		public const int InvalidRequest = -2;
		public const int InternalError = -100;
	}

	public partial class ReviewException : Java.Lang.Exception
	{
		public ReviewException(int errorCode) : base("Review Error: " + errorCode) { ErrorCode = errorCode; }
		public int ErrorCode { get; }
	}

	public interface IReviewManager : IJavaObject
	{
		global::Android.Gms.Tasks.Task RequestReviewFlow();
		global::Android.Gms.Tasks.Task LaunchReviewFlow(Activity activity, ReviewInfo reviewInfo);
	}

	/// <summary>There is no Play Store on this device: the review request fails with PlayStoreNotFound.</summary>
	public static partial class ReviewManagerFactory
	{
		public static IReviewManager Create(Context context) => new NoStoreReviewManager();

		sealed class NoStoreReviewManager : Java.Lang.Object, IReviewManager
		{
			public global::Android.Gms.Tasks.Task RequestReviewFlow() => global::Android.Gms.Tasks.Tasks.ForException(new ReviewException(ReviewErrorCode.PlayStoreNotFound));
			public global::Android.Gms.Tasks.Task LaunchReviewFlow(Activity activity, ReviewInfo reviewInfo) => global::Android.Gms.Tasks.Tasks.ForResult(null);
		}
	}
}

namespace Xamarin.Google.Android.Play.Core.Install.Model
{
	public static partial class AppUpdateType
	{
		public const int Flexible = 0;
		public const int Immediate = 1;
	}

	public static partial class UpdateAvailability
	{
		public const int Unknown = 0;
		public const int UpdateNotAvailable = 1;
		public const int UpdateAvailable = 2;
		public const int DeveloperTriggeredUpdateInProgress = 3;
	}
}

namespace Xamarin.Google.Android.Play.Core.AppUpdate
{
	public sealed partial class AppUpdateInfo : Java.Lang.Object
	{
		readonly int availability;
		internal AppUpdateInfo(int availability) { this.availability = availability; }
		public int UpdateAvailability() => availability;
		/// <summary>
		/// The update type argument is ignored here; Play Core answers per type, so one update may
		/// allow flexible but not immediate installs.
		/// </summary>
		public bool IsUpdateTypeAllowed(int appUpdateType) => availability == Xamarin.Google.Android.Play.Core.Install.Model.UpdateAvailability.UpdateAvailable;
	}

	public sealed partial class AppUpdateOptions : Java.Lang.Object
	{
		AppUpdateOptions(int type) { AppUpdateType = type; }
		public int AppUpdateType { get; }
		public static Builder NewBuilder(int appUpdateType) => new Builder(appUpdateType);

		public sealed partial class Builder : Java.Lang.Object
		{
			readonly int type;
			internal Builder(int type) { this.type = type; }
			public AppUpdateOptions Build() => new AppUpdateOptions(type);
		}
	}

	public interface IAppUpdateManager : IJavaObject
	{
		global::Android.Gms.Tasks.Task GetAppUpdateInfo();
		bool StartUpdateFlowForResult(AppUpdateInfo appUpdateInfo, global::AndroidX.Activity.Result.ActivityResultLauncher launcher, AppUpdateOptions options);
	}

	/// <summary>There is no Play Store on this device: no update is ever available through it.</summary>
	public static partial class AppUpdateManagerFactory
	{
		public static IAppUpdateManager Create(Context context) => new NoStoreUpdateManager();

		sealed class NoStoreUpdateManager : Java.Lang.Object, IAppUpdateManager
		{
			public global::Android.Gms.Tasks.Task GetAppUpdateInfo() =>
				global::Android.Gms.Tasks.Tasks.ForResult(new AppUpdateInfo(Xamarin.Google.Android.Play.Core.Install.Model.UpdateAvailability.UpdateNotAvailable));

			public bool StartUpdateFlowForResult(AppUpdateInfo appUpdateInfo, global::AndroidX.Activity.Result.ActivityResultLauncher launcher, AppUpdateOptions options) => false;
		}
	}
}

namespace Google.Android.Material.TextField
{
	public partial class TextInputLayout : LinearLayout
	{
		public const int EndIconNone = 0;
		public const int EndIconPasswordToggle = 1;
		public const int EndIconClearText = 2;
		public const int BoxBackgroundNone = 0;
		public const int BoxBackgroundFilled = 1;
		public const int BoxBackgroundOutline = 2;

		public TextInputLayout(Context context) : base(context) { }
		/// <summary>
		/// The attributes are not passed on here, so XML settings such as the hint are lost, unlike
		/// Material, which applies them.
		/// </summary>
		public TextInputLayout(Context context, IAttributeSet attrs) : base(context) { }
		protected TextInputLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public EditText EditText { get; private set; }
		public string Hint { get; set; }
		public Java.Lang.ICharSequence HintFormatted { get => Hint == null ? null : new Java.Lang.String(Hint); set => Hint = value?.ToString(); }
		public global::Android.Graphics.Typeface Typeface { get; set; }
		public bool HintEnabled { get; set; } = true;
		public bool HintAnimationEnabled { get; set; } = true;
		public string Error { get; set; }
		public bool ErrorEnabled { get; set; }
		public string HelperText { get; set; }
		public bool HelperTextEnabled { get; set; }
		public int EndIconMode { get; set; }
		public int BoxBackgroundMode { get; set; }
		public int BoxStrokeColor { get; set; }
		public global::Android.Graphics.Color BoxBackgroundColor { get; set; }
		public ColorStateList DefaultHintTextColor { get; set; }
		public ColorStateList HintTextColor { get; set; }
		public bool CounterEnabled { get; set; }
		public int CounterMaxLength { get; set; }
		/// <summary>
		/// Both empty in this stub; Material restyles the box corners and the hint text.
		/// </summary>
		public void SetBoxCornerRadii(float topStart, float topEnd, float bottomStart, float bottomEnd) { }
		public void SetHintTextAppearance(int resId) { }

		public override void AddView(global::Android.Views.View child, int index, ViewGroup.LayoutParams @params)
		{
			if (child is EditText editText)
				EditText = editText;
			base.AddView(child, index, @params);
		}
	}

	public partial class TextInputEditText : AndroidX.AppCompat.Widget.AppCompatEditText
	{
		public TextInputEditText(Context context) : base(context) { }
		public TextInputEditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected TextInputEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}

namespace Google.Android.Material.Tabs
{
	public partial class TabLayout : HorizontalScrollView
	{
		readonly List<Tab> tabs = new List<Tab>();

		public TabLayout(Context context) : base(context) { }
		public int TabCount => tabs.Count;
		public Tab GetTabAt(int index) => index >= 0 && index < tabs.Count ? tabs[index] : null;
		public Tab NewTab() => new Tab();
		/// <summary>
		/// The tab is only listed here; Material also adds its view and selects the first tab added
		/// to an empty layout.
		/// </summary>
		public void AddTab(Tab tab) => tabs.Add(tab);
		public void SetSelectedTabIndicatorColor(int color) { }
		public void SetTabTextColors(int normalColor, int selectedColor) { }
		public int TabMode { get; set; }
		public int TabGravity { get; set; }

		public sealed partial class Tab : Java.Lang.Object
		{
			public string Text { get; private set; }
			public global::Android.Views.View CustomView { get; private set; }
			public Drawable Icon { get; private set; }
			public Tab SetText(string text) { Text = text; return this; }
			public Tab SetCustomView(global::Android.Views.View view) { CustomView = view; return this; }
			public Tab SetIcon(Drawable icon) { Icon = icon; return this; }
		}
	}
}

namespace Android.Widget
{
	public partial class HorizontalScrollView : FrameLayout
	{
		public HorizontalScrollView(Context context) : base(context) { }
	}
}

namespace PDFViewAndroid
{
	/// <summary>Stand-in for the PDF view: it opens the document (the file must exist) and keeps the page count; no pixels.</summary>
	public partial class PDFView : RelativeLayout
	{
		public PDFView(Context context) : base(context) { }
		public PDFView(Context context, IAttributeSet attrs) : base(context) { }
		public string DocumentPath { get; private set; }
		public bool IsShown { get; private set; }

		public Configurator FromFile(Java.IO.File file) => new Configurator(this, file?.AbsolutePath);
		public Configurator FromFile(string path) => new Configurator(this, path);
		public void Recycle() { IsShown = false; DocumentPath = null; }

		public sealed partial class Configurator : Java.Lang.Object
		{
			readonly PDFView view;
			readonly string path;
			internal Configurator(PDFView view, string path) { this.view = view; this.path = path; }
			public Configurator EnableSwipe(bool enable) => this;
			public Configurator SwipeHorizontal(bool horizontal) => this;
			public Configurator EnableDoubletap(bool enable) => this;
			public Configurator DefaultPage(int page) => this;
			public Configurator Spacing(int spacing) => this;

			public void Show() => Load();
			public void Load()
			{
				if (path == null || !System.IO.File.Exists(path))
					throw new Java.IO.FileNotFoundException(path + ": open failed: ENOENT (No such file or directory)");
				view.DocumentPath = path;
				view.IsShown = true;
			}
		}
	}
}

namespace Java.IO
{
	public partial class IOException : Java.Lang.Exception { public IOException(string message) : base(message) { } }
	public partial class FileNotFoundException : IOException { public FileNotFoundException(string message) : base(message) { } }
}
