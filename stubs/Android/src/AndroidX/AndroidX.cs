// Stand-in for the AndroidX libraries the app calls (ConstraintLayout, CardView,
// SwipeRefreshLayout, AppCompat, Core, Lifecycle, Activity.Result, Annotations, Security.Crypto),
// called members only, no pixels.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.ConstraintLayout.Widget
{
	public partial class ConstraintLayout : ViewGroup
	{
		public ConstraintLayout(Context context) : base(context) { }
		/// <summary>
		/// The attribute set is ignored in this stub, while the AndroidX ConstraintLayout reads its
		/// layout attributes from it.
		/// </summary>
		public ConstraintLayout(Context context, IAttributeSet attrs) : base(context) { }
		protected ConstraintLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public new partial class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
			public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
			public int TopToTop { get; set; } = -1;
			public int BottomToBottom { get; set; } = -1;
			public int StartToStart { get; set; } = -1;
			public int EndToEnd { get; set; } = -1;
			public int LeftToLeft { get; set; } = -1;
			public int RightToRight { get; set; } = -1;
			public int TopToBottom { get; set; } = -1;
			public int BottomToTop { get; set; } = -1;
			public float HorizontalBias { get; set; } = 0.5f;
			public float VerticalBias { get; set; } = 0.5f;
		}
	}

	/// <summary>Constraints between views, kept per view id and applied to a layout.</summary>
	public partial class ConstraintSet : Java.Lang.Object
	{
		public const int ParentId = 0;
		public const int Left = 1;
		public const int Right = 2;
		public const int Top = 3;
		public const int Bottom = 4;
		public const int Baseline = 5;
		public const int Start = 6;
		public const int End = 7;
		public const int MatchConstraint = 0;
		public const int WrapContent = -2;

		readonly Dictionary<(int view, int side), (int target, int targetSide, int margin)> connections = new Dictionary<(int, int), (int, int, int)>();
		readonly Dictionary<int, (int width, int height)> sizes = new Dictionary<int, (int, int)>();

		/// <summary>
		/// This stub copies nothing from the layout, while AndroidX copies the constraints of the
		/// layout's children into the set.
		/// </summary>
		public void Clone(ConstraintLayout constraintLayout) { }
		/// <summary>
		/// Only the connections are copied, and they are added to those already held; sizes set by
		/// ConstrainWidth or ConstrainHeight are not copied, while AndroidX copies all of the other
		/// set's constraints.
		/// </summary>
		public void Clone(ConstraintSet set) { foreach (var c in set.connections) connections[c.Key] = c.Value; }
		public void Connect(int startId, int startSide, int endId, int endSide) => Connect(startId, startSide, endId, endSide, 0);
		public void Connect(int startId, int startSide, int endId, int endSide, int margin) => connections[(startId, startSide)] = (endId, endSide, margin);
		public void Clear(int viewId) { foreach (var key in new List<(int, int)>(connections.Keys)) if (key.Item1 == viewId) connections.Remove(key); }
		public void Clear(int viewId, int anchor) => connections.Remove((viewId, anchor));
		public void ConstrainWidth(int viewId, int width) => sizes[viewId] = (width, sizes.TryGetValue(viewId, out var s) ? s.height : WrapContent);
		public void ConstrainHeight(int viewId, int height) => sizes[viewId] = (sizes.TryGetValue(viewId, out var s) ? s.width : WrapContent, height);
		public void SetMargin(int viewId, int anchor, int value) { if (connections.TryGetValue((viewId, anchor), out var c)) connections[(viewId, anchor)] = (c.target, c.targetSide, value); }
		/// <summary>
		/// Visibility is not recorded in this stub.
		/// </summary>
		public void SetVisibility(int viewId, int visibility) { }
		public void CenterHorizontally(int viewId, int toView) { Connect(viewId, Left, toView, Left); Connect(viewId, Right, toView, Right); }
		public void CenterVertically(int viewId, int toView) { Connect(viewId, Top, toView, Top); Connect(viewId, Bottom, toView, Bottom); }
		/// <summary>
		/// This stub changes no view, so the connections and sizes kept here never reach the
		/// layout; AndroidX applies the set's constraints to the layout's children.
		/// </summary>
		public void ApplyTo(ConstraintLayout constraintLayout) { }
	}
}

namespace AndroidX.CardView.Widget
{
	public partial class CardView : FrameLayout
	{
		public CardView(Context context) : base(context) { }
		/// <summary>
		/// The attribute set is ignored here, while the AndroidX CardView reads its attributes from
		/// it.
		/// </summary>
		public CardView(Context context, IAttributeSet attrs) : base(context) { }
		public CardView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context) { }
		protected CardView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public float Radius { get; set; }
		public float CardElevation { get; set; }
		public bool UseCompatPadding { get; set; }
		public bool PreventCornerOverlap { get; set; }
		public ColorStateList CardBackgroundColor { get; private set; }
		public void SetCardBackgroundColor(int color) => CardBackgroundColor = ColorStateList.ValueOf(new Android.Graphics.Color(color));
		public void SetCardBackgroundColor(ColorStateList color) => CardBackgroundColor = color;
	}
}

namespace AndroidX.SwipeRefreshLayout.Widget
{
	public partial class SwipeRefreshLayout : ViewGroup
	{
		public SwipeRefreshLayout(Context context) : base(context) { }
		public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context) { }
		protected SwipeRefreshLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public event EventHandler Refresh;
		public bool Refreshing { get; set; }
		/// <summary>
		/// Always false in this stub, so PullToRefresh is blocked only by Enabled; AndroidX asks
		/// the child view whether it can still scroll up.
		/// </summary>
		public virtual bool CanChildScrollUp() => false;
		/// <summary>
		/// Colours are ignored here and nothing is drawn.
		/// </summary>
		public void SetColorSchemeColors(params int[] colors) { }
		public void SetProgressBackgroundColorSchemeColor(int color) { }

		/// <summary>The user pulled to refresh.</summary>
		public void PullToRefresh()
		{
			if (!Enabled || CanChildScrollUp())
				return;
			Refreshing = true;
			Refresh?.Invoke(this, EventArgs.Empty);
		}
	}
}

namespace AndroidX.Lifecycle
{
	public abstract partial class Lifecycle : Java.Lang.Object
	{
		public abstract State CurrentState { get; }

		public sealed partial class State : Java.Lang.Object
		{
			readonly int order;
			readonly string name;
			State(int order, string name) { this.order = order; this.name = name; }
			public static State Destroyed { get; } = new State(0, "DESTROYED");
			public static State Initialized { get; } = new State(1, "INITIALIZED");
			public static State Created { get; } = new State(2, "CREATED");
			public static State Started { get; } = new State(3, "STARTED");
			public static State Resumed { get; } = new State(4, "RESUMED");
			public bool IsAtLeast(State state) => order >= state.order;
			public override string ToString() => name;
		}
	}

	public interface ILifecycleOwner : IJavaObject
	{
		Lifecycle Lifecycle { get; }
	}

	sealed class LifecycleRegistry : Lifecycle
	{
		State state = State.Initialized;
		public override State CurrentState => state;
		internal void Move(State next) => state = next;
	}
}

namespace AndroidX.Activity.Result
{
	public interface IActivityResultCallback : IJavaObject
	{
		void OnActivityResult(Java.Lang.Object result);
	}

	public partial class ActivityResult : Java.Lang.Object
	{
		public ActivityResult(int resultCode, Intent data) { ResultCode = resultCode; Data = data; }
		public int ResultCode { get; }
		public Intent Data { get; }
	}

	public abstract partial class ActivityResultLauncher : Java.Lang.Object
	{
		public abstract void Launch(Java.Lang.Object input);
		public abstract void Unregister();
	}
}

namespace AndroidX.Activity.Result.Contract
{
	public abstract partial class ActivityResultContract : Java.Lang.Object { }

	public static partial class ActivityResultContracts
	{
		public sealed partial class StartIntentSenderForResult : ActivityResultContract { }
	}
}

namespace AndroidX.AppCompat.App
{
	public partial class AppCompatActivity : Android.App.Activity, AndroidX.Lifecycle.ILifecycleOwner
	{
		readonly AndroidX.Lifecycle.LifecycleRegistry lifecycle = new AndroidX.Lifecycle.LifecycleRegistry();

		public AppCompatActivity() { }
		protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public AndroidX.Lifecycle.Lifecycle Lifecycle => lifecycle;

		protected override void OnCreate(Bundle savedInstanceState) { lifecycle.Move(AndroidX.Lifecycle.Lifecycle.State.Created); base.OnCreate(savedInstanceState); }
		protected override void OnStart() { lifecycle.Move(AndroidX.Lifecycle.Lifecycle.State.Started); base.OnStart(); }
		protected override void OnResume() { lifecycle.Move(AndroidX.Lifecycle.Lifecycle.State.Resumed); base.OnResume(); }
		protected override void OnPause() { lifecycle.Move(AndroidX.Lifecycle.Lifecycle.State.Started); base.OnPause(); }
		protected override void OnStop() { lifecycle.Move(AndroidX.Lifecycle.Lifecycle.State.Created); base.OnStop(); }
		protected override void OnDestroy() { lifecycle.Move(AndroidX.Lifecycle.Lifecycle.State.Destroyed); base.OnDestroy(); }

		/// <summary>Registers for an activity result; the result comes back through the callback when the launched flow ends.</summary>
		public AndroidX.Activity.Result.ActivityResultLauncher RegisterForActivityResult(AndroidX.Activity.Result.Contract.ActivityResultContract contract, AndroidX.Activity.Result.IActivityResultCallback callback) =>
			new Launcher(callback);

		sealed class Launcher : AndroidX.Activity.Result.ActivityResultLauncher
		{
			AndroidX.Activity.Result.IActivityResultCallback callback;
			public Launcher(AndroidX.Activity.Result.IActivityResultCallback callback) { this.callback = callback; }
			/// <summary>
			/// Nothing is launched in this stub: every Launch posts a Canceled result with null
			/// data to the main looper, so the callback runs on a later loop turn and not inside
			/// Launch; AndroidX starts the contract's flow and reports its real result.
			/// </summary>
			public override void Launch(Java.Lang.Object input) =>
				new Handler(Looper.MainLooper).Post(() => callback?.OnActivityResult(new AndroidX.Activity.Result.ActivityResult((int)Result.Canceled, null)));
			public override void Unregister() => callback = null;
		}
	}
}

namespace AndroidX.AppCompat.Widget
{
	public partial class SwitchCompat : CompoundButton
	{
		public SwitchCompat(Context context) : base(context) { }
		public SwitchCompat(Context context, IAttributeSet attrs) : base(context) { }
		protected SwitchCompat(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public ColorStateList ThumbTintList { get; set; }
		public ColorStateList TrackTintList { get; set; }
		public Drawable ThumbDrawable { get; set; }
		public Drawable TrackDrawable { get; set; }
	}

	public partial class AppCompatCheckBox : CheckBox
	{
		public AppCompatCheckBox(Context context) : base(context) { }
		protected AppCompatCheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public ColorStateList SupportButtonTintList { get; set; }
	}

	public partial class AppCompatEditText : EditText
	{
		public AppCompatEditText(Context context) : base(context) { }
		public AppCompatEditText(Context context, IAttributeSet attrs) : base(context) { }
		protected AppCompatEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	public partial class AppCompatTextView : TextView
	{
		public AppCompatTextView(Context context) : base(context) { }
		protected AppCompatTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	public partial class AppCompatImageButton : Android.Widget.ImageButton
	{
		public AppCompatImageButton(Context context) : base(context) { }
	}

	public partial class AppCompatImageView : ImageView
	{
		public AppCompatImageView(Context context) : base(context) { }
		protected AppCompatImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	public partial class Toolbar : ViewGroup
	{
		public Toolbar(Context context) : base(context) { }
		public string Title { get; set; }
	}
}

namespace AndroidX.Annotations
{
	[AttributeUsage(AttributeTargets.All)]
	public sealed partial class NonNullAttribute : Attribute { }
}

namespace AndroidX.Core.View
{
	public interface ITintableBackgroundView : IJavaObject
	{
		ColorStateList SupportBackgroundTintList { get; set; }
		Android.Graphics.PorterDuff.Mode SupportBackgroundTintMode { get; set; }
	}

	public interface IOnApplyWindowInsetsListener : IJavaObject
	{
		WindowInsetsCompat OnApplyWindowInsets(Android.Views.View v, WindowInsetsCompat insets);
	}

	/// <summary>The window's insets: the status and navigation bars; the keyboard when it is shown.</summary>
	public partial class WindowInsetsCompat : Java.Lang.Object
	{
		readonly Dictionary<int, AndroidX.Core.Graphics.Insets> insets;

		public WindowInsetsCompat(Dictionary<int, AndroidX.Core.Graphics.Insets> insets) { this.insets = insets; }

		public AndroidX.Core.Graphics.Insets GetInsets(int typeMask)
		{
			int l = 0, t = 0, r = 0, b = 0;
			foreach (var pair in insets)
				if ((pair.Key & typeMask) != 0) {
					l = Math.Max(l, pair.Value.Left); t = Math.Max(t, pair.Value.Top);
					r = Math.Max(r, pair.Value.Right); b = Math.Max(b, pair.Value.Bottom);
				}
			return AndroidX.Core.Graphics.Insets.Of(l, t, r, b);
		}

		public bool IsVisible(int typeMask)
		{
			var i = GetInsets(typeMask);
			return i.Left != 0 || i.Top != 0 || i.Right != 0 || i.Bottom != 0;
		}

		public static partial class Type
		{
			public static int StatusBars() => 1;
			public static int NavigationBars() => 2;
			/// <summary>
			/// Only status and navigation bars are covered here; in AndroidX the system bars also
			/// include the caption bar.
			/// </summary>
			public static int SystemBars() => 3;
			public static int Ime() => 8;
		}
	}

	public partial class WindowInsetsControllerCompat : Java.Lang.Object
	{
		public bool AppearanceLightStatusBars { get; set; }
		public bool AppearanceLightNavigationBars { get; set; }
	}

	public static partial class WindowCompat
	{
		static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Window, WindowInsetsControllerCompat> controllers = new System.Runtime.CompilerServices.ConditionalWeakTable<Window, WindowInsetsControllerCompat>();
		public static WindowInsetsControllerCompat GetInsetsController(Window window, Android.Views.View view) => controllers.GetValue(window, _ => new WindowInsetsControllerCompat());
		/// <summary>
		/// Ignored in this stub; on Android it decides whether the decor view leaves room for the
		/// system bars.
		/// </summary>
		public static void SetDecorFitsSystemWindows(Window window, bool decorFitsSystemWindows) { }
	}

	public static partial class ViewCompat
	{
		static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Android.Views.View, Java.Lang.Object> labels = new System.Runtime.CompilerServices.ConditionalWeakTable<Android.Views.View, Java.Lang.Object>();
		static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Android.Views.View, IOnApplyWindowInsetsListener> insetListeners = new System.Runtime.CompilerServices.ConditionalWeakTable<Android.Views.View, IOnApplyWindowInsetsListener>();

		public static void SetBackgroundTintList(Android.Views.View view, ColorStateList tintList) => view.Background?.SetTintList(tintList);
		public static void SetBackground(Android.Views.View view, Drawable background) => view.Background = background;
		public static void SetElevation(Android.Views.View view, float elevation) => view.Elevation = elevation;
		public static void SetLabelFor(Android.Views.View labeledView, int labeledId) => labels.AddOrUpdate(labeledView, new Java.Lang.Integer(labeledId));
		public static int GetLabelFor(Android.Views.View view) => labels.TryGetValue(view, out var id) ? ((Java.Lang.Integer)id).IntValue() : Android.Views.View.NoId;
		public static void SetOnApplyWindowInsetsListener(Android.Views.View v, IOnApplyWindowInsetsListener listener) => insetListeners.AddOrUpdate(v, listener);
		/// <summary>
		/// The mode is not recorded in this stub.
		/// </summary>
		public static void SetImportantForAccessibility(Android.Views.View view, int mode) { }
		public static int GenerateViewId() => Android.Views.View.GenerateViewId();

		/// <summary>Hands the view's listener the window's insets (bars, and the keyboard when shown).</summary>
		public static WindowInsetsCompat DispatchApplyWindowInsets(Android.Views.View view, WindowInsetsCompat insets) =>
			insetListeners.TryGetValue(view, out var listener) ? listener.OnApplyWindowInsets(view, insets) : insets;
	}
}

namespace AndroidX.Core.Graphics
{
	public sealed partial class Insets : Java.Lang.Object
	{
		Insets(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public int Left { get; }
		public int Top { get; }
		public int Right { get; }
		public int Bottom { get; }
		public static Insets None { get; } = new Insets(0, 0, 0, 0);
		public static Insets Of(int left, int top, int right, int bottom) => new Insets(left, top, right, bottom);
	}
}

namespace AndroidX.Core.Widget
{
	public static partial class TextViewCompat
	{
		public static void SetAutoSizeTextTypeUniformWithConfiguration(TextView textView, int autoSizeMinTextSize, int autoSizeMaxTextSize, int granularity, int unit) =>
			textView.SetAutoSizeTextTypeUniformWithConfiguration(autoSizeMinTextSize, autoSizeMaxTextSize, granularity, unit);
	}

	public static partial class ImageViewCompat
	{
		public static void SetImageTintList(ImageView view, ColorStateList tintList) { if (view != null) view.ImageTintList = tintList; }
	}

	public static partial class CompoundButtonCompat
	{
		public static void SetButtonTintList(CompoundButton button, ColorStateList tint) => button.ButtonTintList = tint;
	}

	public partial class NestedScrollView : FrameLayout
	{
		public NestedScrollView(Context context) : base(context) { }
		public int ScrollY { get; private set; }
		public void ScrollTo(int x, int y) => ScrollY = Math.Max(0, y);
		public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);
		public override int ComputeVerticalScrollOffset() => ScrollY;
	}
}

namespace AndroidX.Core.Content
{
	public static partial class ContextCompat
	{
		/// <summary>
		/// Every id gives a new transparent ColorDrawable in this stub; AndroidX loads the drawable
		/// resource and throws for an id that is not found.
		/// </summary>
		public static Drawable GetDrawable(Context context, int id) => new ColorDrawable(Android.Graphics.Color.Transparent);
		public static Android.Graphics.Color GetColor(Context context, int id) => context.Resources.GetColor(id);
		public static ColorStateList GetColorStateList(Context context, int id) => ColorStateList.ValueOf(GetColor(context, id));
		/// <summary>
		/// Every permission counts as granted in this stub, whatever the manifest holds or the user
		/// chose.
		/// </summary>
		public static int CheckSelfPermission(Context context, string permission) => (int)Android.Content.PM.Permission.Granted;
	}

	public partial class FileProvider : ContentProvider
	{
		/// <summary>
		/// The URI is built from the authority and the file name alone; AndroidX maps the file
		/// through the provider's configured paths and throws if the file lies outside them.
		/// </summary>
		public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) =>
			Android.Net.Uri.Parse("content://" + authority + "/files/" + Uri.EscapeDataString(file.Name));
	}
}

namespace AndroidX.Core.App
{
	public partial class NotificationManagerCompat : Java.Lang.Object
	{
		readonly NotificationManager manager;

		NotificationManagerCompat(Context context) { manager = (NotificationManager)context.GetSystemService(Context.NotificationService); }

		public static NotificationManagerCompat From(Context context) => new NotificationManagerCompat(context);
		public bool AreNotificationsEnabled() => manager.AreNotificationsEnabled();
		public void Notify(int id, Notification notification) => manager.Notify(id, notification);
		public void Cancel(int id) => manager.Cancel(id);
		public void CancelAll() => manager.CancelAll();
		public void CreateNotificationChannel(NotificationChannel channel) => manager.CreateNotificationChannel(channel);
		public System.Collections.Generic.IList<NotificationChannel> NotificationChannels => manager.NotificationChannels;
	}

	public partial class NotificationCompat
	{
		public const int PriorityDefault = 0;
		public const int PriorityHigh = 1;
		public const int PriorityMax = 2;
		public const int VisibilityPublic = 1;

		public partial class Builder : Java.Lang.Object
		{
			string title;
			string text;
			PendingIntent intent;

			public Builder(Context context, string channelId) { ChannelId = channelId; }
			public string ChannelId { get; }
			public Builder SetContentTitle(string value) { title = value; return this; }
			public Builder SetContentText(string value) { text = value; return this; }
			public Builder SetContentIntent(PendingIntent value) { intent = value; return this; }
			/// <summary>
			/// This and the setters below return the builder without recording their argument, so
			/// Build carries only the title, text and content intent.
			/// </summary>
			public Builder SetSmallIcon(int icon) => this;
			public Builder SetLargeIcon(Bitmap icon) => this;
			public Builder SetColor(int argb) => this;
			public Builder SetAutoCancel(bool autoCancel) => this;
			public Builder SetPriority(int pri) => this;
			public Builder SetVisibility(int visibility) => this;
			public Builder SetStyle(Style style) => this;
			public Builder SetDefaults(int defaults) => this;
			public Builder SetSound(Android.Net.Uri sound) => this;
			public Builder SetVibrate(long[] pattern) => this;
			public Builder SetShowWhen(bool show) => this;
			public Builder SetWhen(long when) => this;
			public Builder SetOnlyAlertOnce(bool onlyAlertOnce) => this;
			public Builder AddAction(Action action) => this;
			public Builder AddAction(int icon, string title, PendingIntent intent) => this;
			public Notification Build() => new Notification(title, text, intent);
		}

		public abstract partial class Style : Java.Lang.Object { }

		public partial class BigPictureStyle : Style
		{
			/// <summary>
			/// The picture, icon and summary are ignored here, as is the text in BigText below.
			/// </summary>
			public BigPictureStyle BigPicture(Bitmap b) => this;
			public BigPictureStyle BigLargeIcon(Bitmap b) => this;
			public BigPictureStyle SetSummaryText(string cs) => this;
		}

		public partial class BigTextStyle : Style
		{
			public BigTextStyle BigText(string cs) => this;
		}

		public partial class Action : Java.Lang.Object
		{
			public Action(int icon, string title, PendingIntent intent) { Title = title; Intent = intent; }
			public string Title { get; }
			public PendingIntent Intent { get; }
		}
	}
}

namespace AndroidX.Security.Crypto
{
	/// <summary>Encrypted preferences: here the same in-process preferences (the device's keystore is not at hand).</summary>
	public static partial class EncryptedSharedPreferences
	{
		/// <summary>
		/// The master key and both schemes are ignored, and the file name only gets a prefix, so
		/// values are stored as written; AndroidX encrypts both keys and values.
		/// </summary>
		public static ISharedPreferences Create(Context context, string fileName, MasterKey masterKey, PrefKeyEncryptionScheme prefKeyEncryptionScheme, PrefValueEncryptionScheme prefValueEncryptionScheme) =>
			context.GetSharedPreferences("encrypted:" + fileName, FileCreationMode.Private);

		public sealed partial class PrefKeyEncryptionScheme : Java.Lang.Object
		{
			PrefKeyEncryptionScheme() { }
			public static PrefKeyEncryptionScheme Aes256Siv { get; } = new PrefKeyEncryptionScheme();
			public static PrefKeyEncryptionScheme Aes => Aes256Siv;
		}

		public sealed partial class PrefValueEncryptionScheme : Java.Lang.Object
		{
			PrefValueEncryptionScheme() { }
			public static PrefValueEncryptionScheme Aes256Gcm { get; } = new PrefValueEncryptionScheme();
			public static PrefValueEncryptionScheme Aes => Aes256Gcm;
		}
	}

	public sealed partial class MasterKey : Java.Lang.Object
	{
		MasterKey() { }

		public sealed partial class Builder : Java.Lang.Object
		{
			public Builder(Context context) { }
			public Builder SetKeyScheme(KeyScheme keyScheme) => this;
			/// <summary>
			/// No key is created in a keystore by this stub.
			/// </summary>
			public MasterKey Build() => new MasterKey();
		}

		public sealed partial class KeyScheme : Java.Lang.Object
		{
			KeyScheme() { }
			public static KeyScheme Aes256Gcm { get; } = new KeyScheme();
			public static KeyScheme Aes => Aes256Gcm;
		}
	}
}
