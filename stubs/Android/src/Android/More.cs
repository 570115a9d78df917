// Stand-in for more of Mono.Android's Android.* members that the app calls (views, widgets,
// text layout, drawables, regions, logging, MIME types, activity manager, display).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Views
{
	public enum LayoutDirection { Ltr = 0, Rtl = 1, Inherit = 2, Locale = 3 }

	public partial class View
	{
		static readonly IBinder windowToken = new AttachedWindowToken();

		public virtual bool VerticalScrollBarEnabled { get; set; } = true;
		public virtual bool HorizontalScrollBarEnabled { get; set; } = true;
		public LayoutDirection LayoutDirection { get; set; }
		public bool RevealOnFocusHint { get; set; } = true;
		public ColorStateList BackgroundTintList { get; set; }
		public Android.Animation.StateListAnimator StateListAnimator { get; set; }
		public int OutlineAmbientShadowColor { get; private set; }
		public int OutlineSpotShadowColor { get; private set; }
		public bool IsInLayout { get; private set; }
		public bool IsLayoutRequested { get; private set; }
		public IOnFocusChangeListener OnFocusChangeListener { get => focusListener; set => focusListener = value; }
		public IBinder WindowToken => IsAttachedToWindow ? windowToken : null;

		public void SetBackgroundDrawable(Drawable background) => Background = background;
		public void SetClipToOutline(bool clipToOutline) => ClipToOutline = clipToOutline;
		public void SetOutlineAmbientShadowColor(int color) => OutlineAmbientShadowColor = color;
		public void SetOutlineSpotShadowColor(int color) => OutlineSpotShadowColor = color;
		public void SetMinWidth(int minWidth) => SetMinimumWidth(minWidth);
		public virtual bool CanScrollHorizontally(int direction) => false;
		public virtual bool CanScrollVertically(int direction) => false;

		public void GetDrawingRect(Rect outRect) => outRect.Set(0, 0, Width, Height);

		/// <summary>
		/// Sums left, top and translation up the parent chain without subtracting any scroll
		/// offset, which Android does, so views inside scrolled parents get other positions.
		/// </summary>
		public void GetLocationOnScreen(int[] outLocation)
		{
			int x = 0, y = 0;
			for (var v = this; v != null; v = v.Parent as View) {
				x += v.Left + (int)v.TranslationX;
				y += v.Top + (int)v.TranslationY;
			}
			outLocation[0] = x;
			outLocation[1] = y;
		}

		/// <summary>
		/// Gives the whole view's rectangle without clipping it to its parents as Android does.
		/// </summary>
		public bool GetGlobalVisibleRect(Rect r)
		{
			var location = new int[2];
			GetLocationOnScreen(location);
			r.Set(location[0], location[1], location[0] + Width, location[1] + Height);
			return IsAttachedToWindow && Visibility == ViewStates.Visible && Width > 0 && Height > 0;
		}

		public View FocusSearch(FocusSearchDirection direction) => (Parent as ViewGroup)?.FocusSearch(this, direction);
		public virtual bool OnCheckIsTextEditor() => false;
		public virtual int ComputeVerticalScrollOffset() => 0;
		public virtual int ComputeHorizontalScrollOffset() => 0;

		public static int ResolveSize(int size, int measureSpec) => MeasureSpec.GetMode(measureSpec) switch
		{
			MeasureSpecMode.Exactly => MeasureSpec.GetSize(measureSpec),
			MeasureSpecMode.AtMost => Math.Min(size, MeasureSpec.GetSize(measureSpec)),
			_ => size,
		};

		sealed class AttachedWindowToken : Java.Lang.Object, IBinder { }
	}

	public partial class ViewGroup
	{
		public void SetClipChildren(bool clipChildren) => ClipChildren = clipChildren;

		/// <summary>The next focusable view after (or before) <paramref name="focused"/> in the whole tree, in tree order.</summary>
		public virtual View FocusSearch(View focused, FocusSearchDirection direction)
		{
			if (Parent is ViewGroup parent)
				return parent.FocusSearch(focused, direction);
			var all = new List<View>();
			Collect(this, all);
			var index = all.IndexOf(focused);
			var forward = direction != FocusSearchDirection.Backward && direction != FocusSearchDirection.Up && direction != FocusSearchDirection.Left;
			for (var i = forward ? index + 1 : index - 1; i >= 0 && i < all.Count; i += forward ? 1 : -1)
				if (all[i] != focused && (all[i].Focusable || all[i].FocusableInTouchMode) && all[i].Visibility == ViewStates.Visible && all[i].Enabled)
					return all[i];
			return null;
		}

		static void Collect(View view, List<View> into)
		{
			into.Add(view);
			if (view is ViewGroup group)
				for (var i = 0; i < group.ChildCount; i++)
					Collect(group.GetChildAt(i), into);
		}
		public void SetClipToPadding(bool clipToPadding) => ClipToPadding = clipToPadding;

		public void OffsetDescendantRectToMyCoords(View descendant, Rect rect)
		{
			for (var v = descendant; v != null && v != this; v = v.Parent as View) {
				rect.Left += v.Left; rect.Right += v.Left;
				rect.Top += v.Top; rect.Bottom += v.Top;
			}
		}
	}

	public partial class MotionEvent
	{
		/// <summary>
		/// Always 0 here, whereas Android gives the pointer index for pointer down and up actions.
		/// </summary>
		public int ActionIndex => 0;
		public long DownTime { get; private set; }
		public MetaKeyStates MetaState { get; private set; }

		public static MotionEvent Obtain(MotionEvent other)
		{
			var copy = Obtain(other.DownTime, other.EventTime, other.Action, other.X, other.Y, other.MetaState);
			return copy;
		}

		public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) =>
			Obtain(downTime, eventTime, action, x, y, (MetaKeyStates)metaState);
	}

	public partial class VelocityTracker
	{
		/// <summary>
		/// The pointer id is ignored and the last computed velocity is returned.
		/// </summary>
		public float GetXVelocity(int id) => XVelocity;
		public float GetYVelocity(int id) => YVelocity;
	}

	public partial class Window
	{
		public const int IdAndroidContent = 16908290;
	}

	public class ContextThemeWrapper : ContextWrapper
	{
		public ContextThemeWrapper(Context @base, int themeResId) : base(@base) { ThemeResId = themeResId; }
		public int ThemeResId { get; }
	}

	public interface IWindowManager : IJavaObject
	{
		Display DefaultDisplay { get; }
	}

	public sealed class Display : Java.Lang.Object
	{
		public void GetRealMetrics(DisplayMetrics outMetrics) => Copy(Resources.System.DisplayMetrics, outMetrics);
		/// <summary>
		/// Takes off a fixed 48 dp as a navigation bar, where Android's figure depends on the
		/// device's system bars.
		/// </summary>
		public void GetMetrics(DisplayMetrics outMetrics)
		{
			Copy(Resources.System.DisplayMetrics, outMetrics);
			outMetrics.HeightPixels -= (int)(48 * outMetrics.Density);
		}

		static void Copy(DisplayMetrics from, DisplayMetrics to)
		{
			to.Density = from.Density; to.ScaledDensity = from.ScaledDensity; to.DensityDpi = from.DensityDpi;
			to.WidthPixels = from.WidthPixels; to.HeightPixels = from.HeightPixels; to.Xdpi = from.Xdpi; to.Ydpi = from.Ydpi;
		}
	}

	sealed class WindowManager : Java.Lang.Object, IWindowManager
	{
		public Display DefaultDisplay { get; } = new Display();
	}
}

namespace Android.Widget
{
	public partial class FrameLayout
	{
		public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context) { }
	}

	public partial class RelativeLayout
	{
		public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context) { }
	}

	public partial class LinearLayout
	{
		public const int Horizontal = 0;
		public const int Vertical = 1;
	}

	public partial class TextView
	{
		Android.Text.Layout layout;

		public Android.Text.TextPaint Paint { get; } = new Android.Text.TextPaint();
		public new Android.Text.Layout Layout => layout ??= new Android.Text.Layout(this);
		public bool CursorVisible { get; private set; } = true;
		public bool ShowSoftInputOnFocus { get; set; } = true;
		public float ShadowRadius { get; private set; }

		public int Length() => Text.Length;
		public Android.Views.TextAlignment TextAlignment { get; set; }
		public void SetSingleLine() => SetSingleLine(true);
		public void SetCursorVisible(bool visible) => CursorVisible = visible;
		public void SetShadowLayer(float radius, float dx, float dy, Color color) => ShadowRadius = radius;
	}
}

namespace Android.Text
{
	public partial class TextPaint : Paint
	{
		public float TextSize { get; set; } = 14;
		/// <summary>
		/// Every character counts as 0.55 of the text size, an estimate; Android measures the
		/// actual glyphs of the typeface.
		/// </summary>
		public float MeasureText(string text) => (text?.Length ?? 0) * TextSize * 0.55f;
		public void GetTextBounds(string text, int start, int end, Rect bounds) => bounds.Set(0, (int)-TextSize, (int)Math.Ceiling((end - start) * TextSize * 0.55f), (int)(TextSize * 0.25f));
	}

	/// <summary>The laid-out text of a text view: lines split at line breaks, characters of even width.</summary>
	public sealed class Layout : Java.Lang.Object
	{
		readonly Android.Widget.TextView view;

		internal Layout(Android.Widget.TextView view) { this.view = view; }

		string Text => view.Text ?? "";
		float CharWidth => view.TextSize * view.Resources.DisplayMetrics.ScaledDensity * 0.55f;
		int LineHeight => (int)Math.Ceiling(view.TextSize * view.Resources.DisplayMetrics.ScaledDensity * 1.2f);

		public int LineCount => Text.Split('\n').Length;

		public int GetLineStart(int line)
		{
			var lines = Text.Split('\n');
			var start = 0;
			for (var i = 0; i < line && i < lines.Length; i++)
				start += lines[i].Length + 1;
			return Math.Min(start, Text.Length);
		}

		public int GetLineVisibleEnd(int line)
		{
			var lines = Text.Split('\n');
			return line < lines.Length ? GetLineStart(line) + lines[line].Length : Text.Length;
		}

		public int GetLineForOffset(int offset)
		{
			var line = 0;
			for (var i = 0; i < Math.Min(offset, Text.Length); i++)
				if (Text[i] == '\n')
					line++;
			return line;
		}

		public int GetLineBounds(int line, Rect bounds)
		{
			bounds?.Set(0, line * LineHeight, view.Width, (line + 1) * LineHeight);
			return (line + 1) * LineHeight;
		}

		public float GetPrimaryHorizontal(int offset) => (offset - GetLineStart(GetLineForOffset(offset))) * CharWidth;
		public float GetSecondaryHorizontal(int offset) => GetPrimaryHorizontal(offset);
	}

	public static partial class IEditableExtensions
	{
		public static IEditable Replace(this IEditable self, int st, int en, string source) => self.Replace(st, en, new Java.Lang.String(source ?? ""));
		public static IEditable Insert(this IEditable self, int where, string text) => self.Insert(where, new Java.Lang.String(text ?? ""));
		public static IEditable Append(this IEditable self, string text) => self.Append(new Java.Lang.String(text ?? ""));
	}

	public partial class SpannableString
	{
		public int GetSpanStart(Java.Lang.Object what) => IndexOf(what) is var i && i >= 0 ? Spans[i].start : -1;
		public int GetSpanEnd(Java.Lang.Object what) => IndexOf(what) is var i && i >= 0 ? Spans[i].end : -1;

		int IndexOf(Java.Lang.Object what)
		{
			for (var i = 0; i < Spans.Count; i++)
				if (ReferenceEquals(Spans[i].what, what))
					return i;
			return -1;
		}

		public Java.Lang.Object[] GetSpans(int queryStart, int queryEnd, Java.Lang.Class kind)
		{
			var found = new List<Java.Lang.Object>();
			foreach (var span in Spans)
				if (span.start <= queryEnd && span.end >= queryStart && (kind == null || kind.IsInstance(span.what)))
					found.Add(span.what);
			return found.ToArray();
		}

		public int NextSpanTransition(int start, int limit, Java.Lang.Class kind)
		{
			var next = limit;
			foreach (var span in Spans)
				if (kind == null || kind.IsInstance(span.what)) {
					if (span.start > start && span.start < next)
						next = span.start;
					if (span.end > start && span.end < next)
						next = span.end;
				}
			return next;
		}
	}
}

namespace Android.Graphics
{
	public partial class PointF
	{
		public bool Equals(float x, float y) => X == x && Y == y;
	}

	public partial class Path
	{
		/// <summary>
		/// Both shapes are dropped because these bodies are empty, while Android adds the oval or
		/// circle to the path.
		/// </summary>
		public void AddOval(RectF oval, Direction dir) { }
		public void AddCircle(float x, float y, float radius, Direction dir) { }
	}

	public partial class Region : Java.Lang.Object
	{
		public Region() { }
		public Region(int left, int top, int right, int bottom) { Bounds = new Rect(left, top, right, bottom); }
		public Rect Bounds { get; private set; } = new Rect();
		/// <summary>
		/// The path is ignored and the region becomes the clip's bounds, where Android sets it to
		/// the area of the path inside the clip.
		/// </summary>
		public bool SetPath(Path path, Region clip) { Bounds = clip?.Bounds ?? Bounds; return true; }
		public bool Contains(int x, int y) => x >= Bounds.Left && x < Bounds.Right && y >= Bounds.Top && y < Bounds.Bottom;

		public enum Op { Difference = 0, Intersect = 1, Union = 2, Xor = 3, ReverseDifference = 4, Replace = 5 }
	}
}

namespace Android.Graphics.Drawables
{
	public partial class Drawable
	{
		public int Level { get; private set; }
		public bool SetLevel(int level) { var changed = Level != level; Level = level; return changed; }
		/// <summary>
		/// Every drawable gets a state that makes shallow copies, whereas Android's base Drawable
		/// returns null.
		/// </summary>
		public virtual ConstantState GetConstantState() => new SameState(this);

		public abstract class ConstantState : Java.Lang.Object
		{
			public abstract Drawable NewDrawable();
		}

		sealed class SameState : ConstantState
		{
			readonly Drawable drawable;
			public SameState(Drawable drawable) { this.drawable = drawable; }
			public override Drawable NewDrawable() => (Drawable)drawable.MemberwiseClone();
		}
	}

	public partial class InsetDrawable : Drawable
	{
		/// <summary>
		/// The insets are ignored here, unlike Android, which draws the wrapped drawable inset by
		/// them.
		/// </summary>
		public InsetDrawable(Drawable drawable, int inset) { Drawable = drawable; }
		public InsetDrawable(Drawable drawable, int insetLeft, int insetTop, int insetRight, int insetBottom) { Drawable = drawable; }
		public Drawable Drawable { get; }
	}

	public partial class ScaleDrawable : Drawable
	{
		/// <summary>
		/// Gravity and scale factors are ignored, unlike Android, which scales the wrapped drawable
		/// by its level.
		/// </summary>
		public ScaleDrawable(Drawable drawable, GravityFlags gravity, float scaleWidth, float scaleHeight) { Drawable = drawable; }
		public Drawable Drawable { get; }
	}
}

namespace Android.Animation
{
	public partial class StateListAnimator : Java.Lang.Object { }

	public partial class Animator
	{
		public event EventHandler AnimationPause;
		public event EventHandler AnimationResume;
		public bool IsPaused { get; private set; }

		public virtual void Pause()
		{
			if (!IsRunning || IsPaused)
				return;
			IsPaused = true;
			AnimationPause?.Invoke(this, EventArgs.Empty);
		}

		public virtual void Resume()
		{
			if (!IsPaused)
				return;
			IsPaused = false;
			AnimationResume?.Invoke(this, EventArgs.Empty);
		}
	}

	public partial class AnimatorSet
	{
		public Builder Play(Animator anim)
		{
			PlayTogether(anim);
			return new Builder(this);
		}

		public sealed class Builder : Java.Lang.Object
		{
			readonly AnimatorSet set;
			internal Builder(AnimatorSet set) { this.set = set; }
			public Builder With(Animator anim) { set.PlayTogether(anim); return this; }
			/// <summary>
			/// Before and After both just add the animator through PlaySequentially, so neither
			/// orders it before or after the one passed to Play as Android's builder does.
			/// </summary>
			public Builder Before(Animator anim) { set.PlaySequentially(anim); return this; }
			public Builder After(Animator anim) { set.PlaySequentially(anim); return this; }
		}
	}
}

namespace Android.App
{
	public partial class Activity
	{
		public Android.Views.View CurrentFocus => Find(ContentView, v => v.IsFocused);
		public Android.Views.View FindViewById(int id) => id == Window.IdAndroidContent ? ContentView : ContentView?.FindViewById(id);
		public T FindViewById<T>(int id) where T : Android.Views.View => ContentView == null ? null : id == Window.IdAndroidContent ? (T)ContentView : ContentView.FindViewById<T>(id);

		static Android.Views.View Find(Android.Views.View root, Func<Android.Views.View, bool> match)
		{
			if (root == null)
				return null;
			if (match(root))
				return root;
			if (root is ViewGroup group)
				for (var i = 0; i < group.ChildCount; i++) {
					var found = Find(group.GetChildAt(i), match);
					if (found != null)
						return found;
				}
			return null;
		}
	}

	/// <summary>The device's activity manager: the app may run in the background.</summary>
	public partial class ActivityManager : Java.Lang.Object
	{
		public bool IsBackgroundRestricted => false;
		public bool IsLowRamDevice => false;
	}

	public partial class NotificationChannel
	{
		bool showBadge = true;
		public bool CanShowBadge() => showBadge;
		public void SetShowBadge(bool value) => showBadge = value;
	}

	public partial class NotificationManager
	{
		public IList<NotificationChannel> NotificationChannels
		{
			get { lock (channels) return new List<NotificationChannel>(channels.Values); }
		}
	}
}

namespace Android.Content
{
	public partial class Context
	{
		public const string ActivityService = "activity";
	}

	public partial class Intent
	{
		public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; return SetType(type); }

		/// <summary>The activity that would take the intent: any view or send intent has a handler on this device.</summary>
		public ComponentName ResolveActivity(Android.Content.PM.PackageManager pm) =>
			Component != null || Action == ActionView || Action == ActionSend ? new ComponentName(Action ?? Component?.FullName) : null;
	}

	public sealed class ComponentName : Java.Lang.Object
	{
		public ComponentName(string className) { ClassName = className; }
		public string ClassName { get; }
	}

}

namespace Android.Content.Res
{
	public partial class Resources
	{
		const int StatusBarHeightId = 17104920;
		const int NavigationBarHeightId = 17104921;
		const int ShowNavigationBarId = 17891502;

		public int GetIdentifier(string name, string defType, string defPackage) => (defPackage, defType, name) switch
		{
			("android", "dimen", "status_bar_height") => StatusBarHeightId,
			("android", "dimen", "navigation_bar_height") => NavigationBarHeightId,
			("android", "bool", "config_showNavigationBar") => ShowNavigationBarId,
			_ => 0,
		};

		/// <summary>
		/// Fixed sizes of 24 and 48 dp scaled by density, where a real device reports its own bar
		/// heights.
		/// </summary>
		public float GetDimension(int id) => id switch
		{
			StatusBarHeightId => 24 * DisplayMetrics.Density,
			NavigationBarHeightId => 48 * DisplayMetrics.Density,
			_ => throw new NotFoundException("Resource ID #0x" + id.ToString("x")),
		};

		public bool GetBoolean(int id) => id == ShowNavigationBarId ? true : throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
		/// <summary>
		/// Any id gives a transparent color drawable, where Android returns the resource or throws
		/// NotFoundException for an unknown id.
		/// </summary>
		public Drawable GetDrawable(int id) => new ColorDrawable(Color.Transparent);
		public Drawable GetDrawable(int id, Theme theme) => GetDrawable(id);

		public class NotFoundException : Java.Lang.RuntimeException { public NotFoundException(string message) : base(message) { } }
	}
}

namespace Android.OS
{
	public partial class Bundle
	{
		public bool IsEmpty => KeySet().Count == 0;
		public void PutChar(string key, char value) => Put(key, value);
		public void PutDouble(string key, double value) => Put(key, value);
		public void PutFloat(string key, float value) => Put(key, value);
		public void PutLong(string key, long value) => Put(key, value);
	}
}

namespace Android.Util
{
	public enum LogPriority { Verbose = 2, Debug = 3, Info = 4, Warn = 5, Error = 6, Assert = 7 }

	/// <summary>The device log (logcat), written to standard error.</summary>
	public static class Log
	{
		public static int WriteLine(LogPriority priority, string tag, string msg)
		{
			var letter = priority switch
			{
				LogPriority.Verbose => 'V', LogPriority.Debug => 'D', LogPriority.Info => 'I',
				LogPriority.Warn => 'W', LogPriority.Error => 'E', _ => 'A',
			};
			Console.Error.WriteLine($"{letter}/{tag}: {msg}");
			return msg?.Length ?? 0;
		}

		public static int Debug(string tag, string msg) => WriteLine(LogPriority.Debug, tag, msg);
		public static int Info(string tag, string msg) => WriteLine(LogPriority.Info, tag, msg);
		public static int Warn(string tag, string msg) => WriteLine(LogPriority.Warn, tag, msg);
		public static int Error(string tag, string msg) => WriteLine(LogPriority.Error, tag, msg);
	}
}

namespace Android.Webkit
{
	public partial class CookieManager
	{
		public bool HasCookies()
		{
			lock (cookies)
				foreach (var list in cookies.Values)
					if (list.Count > 0)
						return true;
			return false;
		}
	}

	/// <summary>MIME types by file extension.</summary>
	public sealed class MimeTypeMap : Java.Lang.Object
	{
		/// <summary>
		/// Only these extensions are known and others give null, where Android's table is far
		/// larger.
		/// </summary>
		static readonly Dictionary<string, string> types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
			["pdf"] = "application/pdf", ["jpg"] = "image/jpeg", ["jpeg"] = "image/jpeg", ["png"] = "image/png", ["gif"] = "image/gif",
			["webp"] = "image/webp", ["txt"] = "text/plain", ["html"] = "text/html", ["htm"] = "text/html", ["json"] = "application/json",
			["doc"] = "application/msword", ["docx"] = "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
			["xls"] = "application/vnd.ms-excel", ["xlsx"] = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
			["zip"] = "application/zip", ["mp4"] = "video/mp4", ["heic"] = "image/heic",
		};

		public static MimeTypeMap Singleton { get; } = new MimeTypeMap();

		public string GetMimeTypeFromExtension(string extension) => extension != null && types.TryGetValue(extension, out var t) ? t : null;

		public string GetExtensionFromMimeType(string mimeType)
		{
			foreach (var pair in types)
				if (string.Equals(pair.Value, mimeType, StringComparison.OrdinalIgnoreCase))
					return pair.Key;
			return null;
		}

		public bool HasExtension(string extension) => extension != null && types.ContainsKey(extension);

		public static string GetFileExtensionFromUrl(string url)
		{
			if (string.IsNullOrEmpty(url))
				return "";
			var path = url.Split('?', '#')[0];
			var slash = path.LastIndexOf('/');
			var dot = path.LastIndexOf('.');
			return dot > slash ? path.Substring(dot + 1) : "";
		}
	}
}

namespace Java.Lang
{
	/// <summary>A Java class object: here the managed type of the objects it stands for.</summary>
	public sealed partial class Class : Object
	{
		Class(System.Type type) { Type = type; }
		public System.Type Type { get; }
		public string Name => Type.FullName;
		public static Class FromType(System.Type type) => new Class(type);
		public bool IsInstance(Object obj) => obj != null && Type.IsInstanceOfType(obj);

		/// <summary>The stand-in classes have no Java fields to reflect on.</summary>
		public Java.Lang.Reflect.Field GetDeclaredField(string name) => throw new NoSuchFieldException(name);
	}

	public class NoSuchFieldException : ReflectiveOperationException { public NoSuchFieldException(string message) : base(message) { } }
	public class ReflectiveOperationException : Exception { public ReflectiveOperationException(string message) : base(message) { } }

	public partial class Object
	{
		public Class Class => Java.Lang.Class.FromType(GetType());
	}

	public partial class Integer
	{
		public static Integer ValueOf(int i) => new Integer(i);
	}
}

namespace Java.Lang.Reflect
{
	public partial class Field
	{
		/// <summary>
		/// One value is kept per field and the object argument is ignored, unlike Java, which reads
		/// and writes the field of the given object.
		/// </summary>
		object value;
		public Java.Lang.Object Get(Java.Lang.Object obj) => value as Java.Lang.Object;
		public void Set(Java.Lang.Object obj, Java.Lang.Object value) => this.value = value;
	}
}
