// Stand-in for Android.Views (and Android.Views.InputMethods, Android.Views.Animations) of
// Mono.Android, as the app calls them. No pixels: a view keeps its state, listeners and children;
// layout is by the measure specs it is given.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
	public enum LayerType { None = 0, Software = 1, Hardware = 2 }
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
	public enum Focusable { NotFocusable = 0, Focusable = 1, FocusableAuto = 16 }
	public enum MeasureSpecMode { Unspecified = 0, Exactly = 1073741824, AtMost = -2147483648 }
	public enum ImportantForAccessibility { Auto = 0, Yes = 1, No = 2, NoHideDescendants = 4 }
	public enum TextAlignment { Inherit = 0, Gravity = 1, TextStart = 2, TextEnd = 3, Center = 4, ViewStart = 5, ViewEnd = 6 }
	public enum DescendantFocusability { BeforeDescendants = 131072, AfterDescendants = 262144, BlockDescendants = 393216 }
	[Flags]
	public enum GravityFlags
	{
		NoGravity = 0, CenterHorizontal = 1, Left = 3, Right = 5, CenterVertical = 16, Top = 48, Bottom = 80,
		Center = 17, Start = 8388611, End = 8388613, FillVertical = 112, FillHorizontal = 7, Fill = 119,
	}

	public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4, PointerDown = 5, PointerUp = 6, Mask = 255 }

	public enum Keycode { Unknown = 0, Back = 4, Del = 67, Enter = 66 }
	public enum KeyEventActions { Down = 0, Up = 1, Multiple = 2 }

	[Register("android/view/View", DoNotGenerateAcw = true)]
	public partial class View : Java.Lang.Object
	{
		public const int NoId = -1;
		/// <summary>
		/// Generated ids count up from this value and never wrap, unlike Android, whose
		/// generateViewId counts from 1 and wraps back to 1.
		/// </summary>
		static int nextId = 0x00ff0000;
		Context context;
		ViewStates visibility;

		public View(Context context) { this.context = context; }
		public View(Context context, IAttributeSet attrs) : this(context) { }
		public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context) { }
		protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public Context Context => context ?? Android.App.Application.Context;
		public IViewParent Parent { get; internal set; }
		public int Id { get; set; } = -1;
		public Java.Lang.Object Tag { get; set; }
		public string ContentDescription { get; set; }
		public virtual bool IsHardwareAccelerated => LayerType == LayerType.Hardware;
		public LayerType LayerType { get; private set; }
		public int MeasuredWidth { get; private set; }
		public int MeasuredHeight { get; private set; }
		public int Width => Right - Left;
		public int Height => Bottom - Top;
		public int Left { get; private set; }
		public int Top { get; private set; }
		public int Right { get; private set; }
		public int Bottom { get; private set; }
		public int PaddingLeft { get; private set; }
		public int PaddingTop { get; private set; }
		public int PaddingRight { get; private set; }
		public int PaddingBottom { get; private set; }
		public float Alpha { get; set; } = 1;
		public float TranslationX { get; set; }
		public float TranslationY { get; set; }
		public float ScaleX { get; set; } = 1;
		public float ScaleY { get; set; } = 1;
		public float Elevation { get; set; }
		public virtual bool Enabled { get; set; } = true;
		public bool Clickable { get; set; }
		public bool LongClickable { get; set; }
		public bool Focusable { get; set; }
		public bool FocusableInTouchMode { get; set; }
		public bool IsFocused { get; private set; }
		public bool HasFocus => IsFocused;
		public bool Selected { get; set; }
		public bool ClipToOutline { get; set; }
		public ViewOutlineProvider OutlineProvider { get; set; }
		public Drawable Background { get; set; }
		public Drawable Foreground { get; set; }
		public ViewGroup.LayoutParams LayoutParameters { get; set; }
		public ImportantForAccessibility ImportantForAccessibility { get; set; }
		public bool IsAttachedToWindow { get; internal set; }
		public ViewTreeObserver ViewTreeObserver { get; } = new ViewTreeObserver();
		public virtual Resources Resources => Context.Resources;

		public virtual ViewStates Visibility
		{
			get => visibility;
			set => visibility = value;
		}

		EventHandler click;
		/// <summary>As on Android, a view with a click handler is clickable.</summary>
		public event EventHandler Click { add { click += value; Clickable = true; } remove => click -= value; }
		public event EventHandler<LongClickEventArgs> LongClick;
		public event EventHandler<TouchEventArgs> Touch;
		public event EventHandler<FocusChangeEventArgs> FocusChange;
		public event EventHandler<ViewAttachedToWindowEventArgs> ViewAttachedToWindow;
		public event EventHandler<ViewDetachedFromWindowEventArgs> ViewDetachedFromWindow;
		public event EventHandler<LayoutChangeEventArgs> LayoutChange;

		IOnTouchListener touchListener;
		IOnFocusChangeListener focusListener;
		IOnLongClickListener longClickListener;
		IOnClickListener clickListener;

		public static int GenerateViewId() => System.Threading.Interlocked.Increment(ref nextId);

		public static View Inflate(Context context, int resource, ViewGroup root) =>
			LayoutInflater.From(context).Inflate(resource, root, root != null);

		public virtual void SetLayerType(LayerType layerType, Paint paint) { LayerType = layerType; }
		public void SetOnTouchListener(IOnTouchListener l) { touchListener = l; }
		public void SetOnFocusChangeListener(IOnFocusChangeListener l) { focusListener = l; }
		public void SetOnLongClickListener(IOnLongClickListener l) { longClickListener = l; LongClickable = l != null; }
		public void SetOnClickListener(IOnClickListener l) { clickListener = l; Clickable = l != null; }
		public void SetPadding(int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
		public void SetBackgroundColor(Color color) { Background = new ColorDrawable(color); }
		/// <summary>
		/// The resource is not loaded: any resid gives a transparent background, where Android
		/// draws the resource and removes the background for 0.
		/// </summary>
		public void SetBackgroundResource(int resid) { Background = new ColorDrawable(Color.Transparent); }
		public void SetBackground(Drawable background) { Background = background; }
		public void SetMinimumHeight(int minHeight) { MinimumHeight = minHeight; }
		public void SetMinimumWidth(int minWidth) { MinimumWidth = minWidth; }
		public int MinimumHeight { get; private set; }
		public int MinimumWidth { get; private set; }
		public void SetX(float x) { TranslationX = x - Left; }
		public void SetY(float y) { TranslationY = y - Top; }
		public float GetX() => Left + TranslationX;
		public float GetY() => Top + TranslationY;
		public void Invalidate() { }
		public void PostInvalidate() { }
		/// <summary>
		/// Nothing is scheduled here, unlike Android: no measure or layout pass follows, so sizes
		/// and positions change only through Measure and Layout calls.
		/// </summary>
		public void RequestLayout() { }
		public void ForceLayout() { }
		public void InvalidateOutline() { }
		/// <summary>
		/// Always posts to the main looper, even while the view is detached, where Android holds
		/// the action until the view is attached.
		/// </summary>
		public bool Post(Action action) => new Handler(Looper.MainLooper).Post(action);
		public bool PostDelayed(Action action, long delayMillis) => new Handler(Looper.MainLooper).PostDelayed(action, delayMillis);

		/// <summary>
		/// A view group that can't take focus itself hands it to its first focusable descendant, as
		/// Android does unless descendants are blocked.
		/// </summary>
		public virtual bool RequestFocus()
		{
			// Neither this view's visibility nor Enabled is checked, where Android refuses focus
			// to a hidden or disabled view.
			if (Focusable || FocusableInTouchMode) {
				SetFocused(true);
				return true;
			}
			// DescendantFocusability is consulted only when the group can't take focus itself,
			// where Android's AfterDescendants offers focus to the children first.
			if (this is ViewGroup group && group.DescendantFocusability != DescendantFocusability.BlockDescendants)
				for (var i = 0; i < group.ChildCount; i++)
					if (group.GetChildAt(i).Visibility == ViewStates.Visible && group.GetChildAt(i).RequestFocus())
						return true;
			return false;
		}

		public virtual void ClearFocus() => SetFocused(false);

		/// <summary>The one view of the window that has focus: a view that takes it takes it from that one.</summary>
		static View focusedView;

		internal void SetFocused(bool focused)
		{
			if (IsFocused == focused)
				return;
			if (focused && focusedView != null && focusedView != this)
				focusedView.SetFocused(false);
			focusedView = focused ? this : focusedView == this ? null : focusedView;
			IsFocused = focused;
			OnFocusChanged(focused, 0, null);
			focusListener?.OnFocusChange(this, focused);
			FocusChange?.Invoke(this, new FocusChangeEventArgs(focused));
		}

		protected virtual void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect) { }

		public virtual bool PerformClick()
		{
			// A disabled view returns false without calling its listeners, where Android's
			// performClick calls the click listener whatever Enabled is.
			if (!Enabled)
				return false;
			clickListener?.OnClick(this);
			click?.Invoke(this, EventArgs.Empty);
			return clickListener != null || click != null;
		}

		public virtual bool PerformLongClick()
		{
			var handled = longClickListener?.OnLongClick(this) ?? false;
			var args = new LongClickEventArgs(handled);
			LongClick?.Invoke(this, args);
			return args.Handled;
		}

		public virtual bool DispatchTouchEvent(MotionEvent e)
		{
			if (touchListener != null && touchListener.OnTouch(this, e))
				return true;
			if (Touch != null) {
				var args = new TouchEventArgs(true, e);
				Touch(this, args);
				if (args.Handled)
					return true;
			}
			return OnTouchEvent(e);
		}

		public virtual bool OnTouchEvent(MotionEvent e)
		{
			// Any Up on a clickable view clicks, with no earlier Down or bounds check; a disabled
			// clickable view returns false, where Android consumes the event without clicking.
			if (e.Action == MotionEventActions.Up && Clickable)
				return PerformClick();
			return Clickable;
		}

		public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);

		protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) =>
			SetMeasuredDimension(GetDefaultSize(MinimumWidth, widthMeasureSpec), GetDefaultSize(MinimumHeight, heightMeasureSpec));

		protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
		{
			MeasuredWidth = measuredWidth;
			MeasuredHeight = measuredHeight;
		}

		public static int GetDefaultSize(int size, int measureSpec) =>
			MeasureSpec.GetMode(measureSpec) == MeasureSpecMode.Unspecified ? size : MeasureSpec.GetSize(measureSpec);

		public void Layout(int l, int t, int r, int b)
		{
			// OnSizeChanged is never called here, where Android calls it from layout when the
			// width or height changes.
			var changed = l != Left || t != Top || r != Right || b != Bottom;
			var (ol, ot, or, ob) = (Left, Top, Right, Bottom);
			Left = l; Top = t; Right = r; Bottom = b;
			OnLayout(changed, l, t, r, b);
			if (changed)
				LayoutChange?.Invoke(this, new LayoutChangeEventArgs(l, t, r, b, ol, ot, or, ob));
		}

		protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
		protected virtual void OnDraw(Canvas canvas) { }
		/// <summary>
		/// Only OnDraw runs: no background, no DispatchDraw and no children are drawn, as Android's
		/// Draw would do.
		/// </summary>
		public virtual void Draw(Canvas canvas) => OnDraw(canvas);
		protected virtual void DispatchDraw(Canvas canvas) { }
		protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }

		protected virtual void OnAttachedToWindow() { }
		protected virtual void OnDetachedFromWindow() { }

		internal void Attach(bool attached)
		{
			if (IsAttachedToWindow == attached)
				return;
			IsAttachedToWindow = attached;
			if (attached) {
				OnAttachedToWindow();
				ViewAttachedToWindow?.Invoke(this, new ViewAttachedToWindowEventArgs(this));
			} else {
				OnDetachedFromWindow();
				ViewDetachedFromWindow?.Invoke(this, new ViewDetachedFromWindowEventArgs(this));
			}
			if (this is ViewGroup group)
				for (var i = 0; i < group.ChildCount; i++)
					group.GetChildAt(i).Attach(attached);
		}

		/// <summary>The view with this id; in an inflated layout, made as a <typeparamref name="T"/> when first looked up.</summary>
		public T FindViewById<T>(int id) where T : View
		{
			var found = Find(id);
			if (found == null && InflatedLayout.Within(this) is { } layout)
				found = layout.Make<T>(id);
			return (T)found;
		}

		/// <summary>The view with this id; in an inflated layout, made as a plain view when first looked up.</summary>
		public virtual View FindViewById(int id) => FindViewById<View>(id);

		View Find(int id)
		{
			if (Id == id)
				return this;
			if (this is ViewGroup group)
				for (var i = 0; i < group.ChildCount; i++) {
					var found = group.GetChildAt(i).Find(id);
					if (found != null)
						return found;
				}
			return null;
		}

		public ViewPropertyAnimator Animate() => new ViewPropertyAnimator(this);

		public partial class MeasureSpec
		{
			public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3fffffff) | (int)mode;
			public static int GetSize(int measureSpec) => measureSpec & 0x3fffffff;
			public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & unchecked((int)0xc0000000));
		}

		public interface IOnTouchListener : IJavaObject { bool OnTouch(View v, MotionEvent e); }
		public interface IOnFocusChangeListener : IJavaObject { void OnFocusChange(View v, bool hasFocus); }
		public interface IOnLongClickListener : IJavaObject { bool OnLongClick(View v); }
		public interface IOnClickListener : IJavaObject { void OnClick(View v); }

		public partial class TouchEventArgs : EventArgs
		{
			public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
			public bool Handled { get; set; }
			public MotionEvent Event { get; }
		}

		public partial class LongClickEventArgs : EventArgs
		{
			public LongClickEventArgs(bool handled) { Handled = handled; }
			public bool Handled { get; set; }
		}

		public partial class FocusChangeEventArgs : EventArgs
		{
			public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
			public bool HasFocus { get; }
		}

		public partial class ViewAttachedToWindowEventArgs : EventArgs
		{
			public ViewAttachedToWindowEventArgs(View attachedView) { AttachedView = attachedView; }
			public View AttachedView { get; }
		}

		public partial class ViewDetachedFromWindowEventArgs : EventArgs
		{
			public ViewDetachedFromWindowEventArgs(View detachedView) { DetachedView = detachedView; }
			public View DetachedView { get; }
		}

		public partial class LayoutChangeEventArgs : EventArgs
		{
			public LayoutChangeEventArgs(int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
			{
				Left = left; Top = top; Right = right; Bottom = bottom; OldLeft = oldLeft; OldTop = oldTop; OldRight = oldRight; OldBottom = oldBottom;
			}

			public int Left { get; }
			public int Top { get; }
			public int Right { get; }
			public int Bottom { get; }
			public int OldLeft { get; }
			public int OldTop { get; }
			public int OldRight { get; }
			public int OldBottom { get; }
		}
	}

	public enum FocusSearchDirection { Backward = 1, Forward = 2, Left = 17, Up = 33, Right = 66, Down = 130 }

	public interface IViewParent : IJavaObject
	{
		void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
	}

	[Register("android/view/ViewGroup", DoNotGenerateAcw = true)]
	public abstract partial class ViewGroup : View, IViewParent
	{
		readonly List<View> children = new List<View>();

		protected ViewGroup(Context context) : base(context) { }
		protected ViewGroup(Context context, IAttributeSet attrs) : base(context) { }
		protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context) { }
		protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public int ChildCount => children.Count;
		public bool ClipChildren { get; set; } = true;
		public bool ClipToPadding { get; set; } = true;
		public DescendantFocusability DescendantFocusability { get; set; }
		public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;
		public int IndexOfChild(View child) => children.IndexOf(child);

		public void AddView(View child) => AddView(child, -1, child.LayoutParameters);
		public void AddView(View child, int index) => AddView(child, index, child.LayoutParameters);
		public void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);
		public void AddView(View child, int width, int height) => AddView(child, -1, new LayoutParams(width, height));

		public virtual void AddView(View child, int index, LayoutParams @params)
		{
			if (child.Parent != null)
				throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
			if (@params != null)
				child.LayoutParameters = @params;
			// An index past the end appends, where Android throws IndexOutOfBoundsException; no
			// layout is requested either.
			if (index < 0 || index > children.Count)
				children.Add(child);
			else
				children.Insert(index, child);
			child.Parent = this;
			child.Attach(IsAttachedToWindow);
		}

		public virtual void RemoveView(View view)
		{
			if (!children.Remove(view))
				return;
			view.Parent = null;
			view.Attach(false);
		}

		public void RemoveViewAt(int index) => RemoveView(GetChildAt(index));

		public void RemoveAllViews()
		{
			foreach (var child in children.ToArray())
				RemoveView(child);
		}

		public virtual void RequestDisallowInterceptTouchEvent(bool disallowIntercept) =>
			Parent?.RequestDisallowInterceptTouchEvent(disallowIntercept);

		public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

		public override bool DispatchTouchEvent(MotionEvent e)
		{
			// Every visible child, last first, is offered the event whatever its bounds and with
			// coordinates unchanged, where Android picks children under the touch point and
			// offsets the event into their space.
			if (!OnInterceptTouchEvent(e))
				for (var i = children.Count - 1; i >= 0; i--)
					if (children[i].Visibility == ViewStates.Visible && children[i].DispatchTouchEvent(e))
						return true;
			return base.DispatchTouchEvent(e);
		}

		protected override void OnLayout(bool changed, int l, int t, int r, int b) { }

		public partial class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int WrapContent = -2;

			public LayoutParams(int width, int height) { Width = width; Height = height; }
			public LayoutParams(LayoutParams source) : this(source.Width, source.Height) { }
			public int Width { get; set; }
			public int Height { get; set; }
		}

		public partial class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams(int width, int height) : base(width, height) { }
			public MarginLayoutParams(LayoutParams source) : base(source) { }
			public int LeftMargin { get; set; }
			public int TopMargin { get; set; }
			public int RightMargin { get; set; }
			public int BottomMargin { get; set; }
			public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
		}
	}

	public sealed partial class ViewPropertyAnimator : Java.Lang.Object
	{
		readonly View view;
		readonly List<Action> changes = new List<Action>();
		Action endAction;

		internal ViewPropertyAnimator(View view) { this.view = view; }

		public ViewPropertyAnimator Alpha(float value) { changes.Add(() => view.Alpha = value); return Begin(); }
		public ViewPropertyAnimator TranslationY(float value) { changes.Add(() => view.TranslationY = value); return Begin(); }
		public ViewPropertyAnimator TranslationX(float value) { changes.Add(() => view.TranslationX = value); return Begin(); }
		public ViewPropertyAnimator ScaleX(float value) { changes.Add(() => view.ScaleX = value); return Begin(); }
		public ViewPropertyAnimator ScaleY(float value) { changes.Add(() => view.ScaleY = value); return Begin(); }
		/// <summary>
		/// Duration and delay are ignored: each property jumps to its value when the posted action
		/// runs on the main looper, where Android animates over the duration.
		/// </summary>
		public ViewPropertyAnimator SetDuration(long duration) => this;
		public ViewPropertyAnimator SetStartDelay(long delay) => this;
		public ViewPropertyAnimator WithEndAction(Java.Lang.IRunnable runnable) { endAction = runnable.Run; return this; }
		public ViewPropertyAnimator WithEndAction(Action action) { endAction = action; return this; }

		ViewPropertyAnimator Begin()
		{
			view.Post(() => {
				foreach (var change in changes.ToArray())
					change();
				changes.Clear();
				endAction?.Invoke();
				endAction = null;
			});
			return this;
		}

		public void Cancel() { changes.Clear(); endAction = null; }
		public void Start() { }
	}

	public sealed partial class MotionEvent : Java.Lang.Object
	{
		MotionEvent(MotionEventActions action, float x, float y, long time) { Action = action; X = x; Y = y; EventTime = time; }

		public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState) => new MotionEvent(action, x, y, eventTime) { DownTime = downTime, MetaState = metaState };
		public MotionEventActions Action { get; private set; }
		public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;
		public float X { get; private set; }
		public float Y { get; private set; }
		/// <summary>
		/// Raw coordinates equal X and Y, where Android gives them relative to the screen.
		/// </summary>
		public float RawX => X;
		public float RawY => Y;
		public long EventTime { get; }
		public int PointerCount => 1;
		public float GetX() => X;
		public float GetY() => Y;
		public float GetX(int pointerIndex) => X;
		public float GetY(int pointerIndex) => Y;
		public void SetLocation(float x, float y) { X = x; Y = y; }
		public void Recycle() { }
	}

	public enum MetaKeyStates { None = 0 }

	public sealed partial class KeyEvent : Java.Lang.Object
	{
		public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
		public KeyEventActions Action { get; }
		public Keycode KeyCode { get; }
	}

	public sealed partial class ViewTreeObserver : Java.Lang.Object
	{
		readonly List<IOnGlobalLayoutListener> layoutListeners = new List<IOnGlobalLayoutListener>();

		public bool IsAlive => true;
		/// <summary>
		/// Listeners run only when DispatchOnGlobalLayout is called; unlike Android, no layout pass
		/// triggers them.
		/// </summary>
		public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => layoutListeners.Add(listener);
		public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener victim) => layoutListeners.Remove(victim);

		public void DispatchOnGlobalLayout()
		{
			foreach (var l in layoutListeners.ToArray())
				l.OnGlobalLayout();
		}

		public interface IOnGlobalLayoutListener : IJavaObject { void OnGlobalLayout(); }

		public event EventHandler<PreDrawEventArgs> PreDraw;

		public bool DispatchOnPreDraw()
		{
			var args = new PreDrawEventArgs(true);
			PreDraw?.Invoke(this, args);
			return args.Handled;
		}

		public partial class PreDrawEventArgs : EventArgs
		{
			public PreDrawEventArgs(bool handled) { Handled = handled; }
			public bool Handled { get; set; }
		}
	}

	public abstract partial class ViewOutlineProvider : Java.Lang.Object
	{
		public static ViewOutlineProvider Background { get; } = new BackgroundProvider();
		public abstract void GetOutline(View view, Outline outline);

		sealed class BackgroundProvider : ViewOutlineProvider
		{
			public override void GetOutline(View view, Outline outline) => outline.SetRect(0, 0, view.Width, view.Height);
		}
	}

	public partial class LayoutInflater : Java.Lang.Object
	{
		readonly Context context;

		LayoutInflater(Context context) { this.context = context; }

		public static LayoutInflater From(Context context) => new LayoutInflater(context);

		public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

		/// <summary>A layout the app holds a file of is built from it; in any other, each child view is made when code first looks it up by id.</summary>
		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			var layout = new InflatedLayout(context, resource);
			layout.Build();
			if (attachToRoot && root != null) {
				root.AddView(layout);
				return root;
			}
			return layout;
		}
	}

	/// <summary>The view tree of an inflated layout resource.</summary>
	public sealed partial class InflatedLayout : ViewGroup
	{
		public InflatedLayout(Context context, int layoutResource) : base(context) { LayoutResource = layoutResource; }

		public int LayoutResource { get; }

		/// <summary>The inflated layout that is this view, or that was inflated into it (attached to it as root).</summary>
		internal static InflatedLayout Within(View view)
		{
			if (view is InflatedLayout layout)
				return layout;
			if (view is ViewGroup group)
				for (var i = 0; i < group.ChildCount; i++)
					if (group.GetChildAt(i) is InflatedLayout inner)
						return inner;
			return null;
		}

		/// <summary>The layout's view with this id, made as a <typeparamref name="T"/> when the layout first gives it out.</summary>
		internal View Make<T>(int id) where T : View
		{
			var type = typeof(T);
			var view = (View)(type.GetConstructor(new[] { typeof(Context) }) != null
				? Activator.CreateInstance(type, Context)
				: Activator.CreateInstance(type, true));
			view.Id = id;
			AddView(view);
			return view;
		}
	}

	public abstract partial class ActionMode : Java.Lang.Object
	{
		public abstract void Finish();

		public interface ICallback : IJavaObject
		{
			bool OnActionItemClicked(ActionMode mode, IMenuItem item);
			bool OnCreateActionMode(ActionMode mode, IMenu menu);
			void OnDestroyActionMode(ActionMode mode);
			bool OnPrepareActionMode(ActionMode mode, IMenu menu);
		}

		public abstract partial class Callback2 : Java.Lang.Object, ICallback
		{
			public abstract bool OnActionItemClicked(ActionMode mode, IMenuItem item);
			public abstract bool OnCreateActionMode(ActionMode mode, IMenu menu);
			public abstract void OnDestroyActionMode(ActionMode mode);
			public abstract bool OnPrepareActionMode(ActionMode mode, IMenu menu);
			public virtual void OnGetContentRect(ActionMode mode, View view, Rect outRect) { }
		}
	}

	public interface IMenu : IJavaObject
	{
		IMenuItem Add(int groupId, int itemId, int order, string title);
		IMenuItem FindItem(int id);
		void RemoveItem(int id);
		void Clear();
		int Size();
		IMenuItem GetItem(int index);
	}

	public interface IMenuItem : IJavaObject
	{
		IMenuItem SetVisible(bool visible);
		int ItemId { get; }
		string TitleFormatted { get; }
	}

	public partial class GestureDetector : Java.Lang.Object
	{
		readonly IOnGestureListener listener;

		public GestureDetector(Context context, IOnGestureListener listener) { this.listener = listener; }

		long lastUpTime = long.MinValue;

		/// <summary>A down then up is a tap; two taps within 300 ms are a double tap.</summary>
		public bool OnTouchEvent(MotionEvent e)
		{
			// Only Down and Up are read: OnScroll, OnFling, OnLongPress, OnShowPress and
			// OnDoubleTapEvent are never called, as Android would for moves and held presses.
			switch (e.Action) {
			case MotionEventActions.Down:
				return listener.OnDown(e);
			case MotionEventActions.Up:
				var handled = listener.OnSingleTapUp(e);
				if (listener is IOnDoubleTapListener d) {
					// The double tap is found on the second Up by time alone, where Android finds
					// it on the second Down and also checks the distance between taps.
					if (e.EventTime - lastUpTime <= 300) {
						lastUpTime = long.MinValue;
						return d.OnDoubleTap(e) | handled;
					}
					lastUpTime = e.EventTime;
					// Confirmed at once on the first Up, where Android waits out the double-tap
					// timeout and confirms only when no second tap follows.
					handled |= d.OnSingleTapConfirmed(e);
				}
				return handled;
			default:
				return false;
			}
		}

		public interface IOnGestureListener : IJavaObject
		{
			bool OnDown(MotionEvent e);
			bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
			void OnLongPress(MotionEvent e);
			bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
			void OnShowPress(MotionEvent e);
			bool OnSingleTapUp(MotionEvent e);
		}

		public interface IOnDoubleTapListener : IJavaObject
		{
			bool OnDoubleTap(MotionEvent e);
			bool OnDoubleTapEvent(MotionEvent e);
			bool OnSingleTapConfirmed(MotionEvent e);
		}

		public partial class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener, IOnDoubleTapListener
		{
			public virtual bool OnDown(MotionEvent e) => false;
			public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;
			public virtual void OnLongPress(MotionEvent e) { }
			public virtual bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) => false;
			public virtual void OnShowPress(MotionEvent e) { }
			public virtual bool OnSingleTapUp(MotionEvent e) => false;
			public virtual bool OnDoubleTap(MotionEvent e) => false;
			public virtual bool OnDoubleTapEvent(MotionEvent e) => false;
			public virtual bool OnSingleTapConfirmed(MotionEvent e) => false;
		}
	}

	public sealed partial class VelocityTracker : Java.Lang.Object
	{
		readonly List<(float x, float y, long t)> points = new List<(float, float, long)>();

		VelocityTracker() { }

		public static VelocityTracker Obtain() => new VelocityTracker();
		public float XVelocity { get; private set; }
		public float YVelocity { get; private set; }
		public void AddMovement(MotionEvent e) => points.Add((e.X, e.Y, e.EventTime));
		public void Clear() => points.Clear();
		public void Recycle() => points.Clear();

		public void ComputeCurrentVelocity(int units)
		{
			if (points.Count < 2) {
				XVelocity = YVelocity = 0;
				return;
			}
			// The speed is the straight line from the first to the last point added, where Android
			// fits only the recent movement.
			var (x0, y0, t0) = points[0];
			var (x1, y1, t1) = points[points.Count - 1];
			var dt = Math.Max(1, t1 - t0);
			XVelocity = (x1 - x0) * units / dt;
			YVelocity = (y1 - y0) * units / dt;
		}
	}

	public sealed partial class Window : Java.Lang.Object
	{
		public View DecorView { get; internal set; }
		public int StatusBarColor { get; private set; }
		public int NavigationBarColor { get; private set; }
		public SoftInput SoftInputMode { get; private set; }
		public void SetStatusBarColor(Color color) => StatusBarColor = color.ToArgb();
		public void SetNavigationBarColor(Color color) => NavigationBarColor = color.ToArgb();
		public void SetSoftInputMode(SoftInput mode) => SoftInputMode = mode;
		public void AddFlags(WindowManagerFlags flags) { }
		public void ClearFlags(WindowManagerFlags flags) { }
	}

	[Flags]
	public enum SoftInput { AdjustUnspecified = 0, AdjustResize = 16, AdjustPan = 32, AdjustNothing = 48, StateHidden = 2 }

	[Flags]
	public enum WindowManagerFlags { DrawsSystemBarBackgrounds = int.MinValue, TranslucentStatus = 67108864, LayoutNoLimits = 512, Secure = 8192 }
}

namespace Android.Views.InputMethods
{
	[Flags]
	public enum ImeAction { Unspecified = 0, ImeNull = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6, Previous = 7, ImeMaskAction = 255, NoExtractUi = 268435456, NoFullscreen = 33554432 }

	[Flags]
	public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }

	[Flags]
	public enum ShowFlags { Implicit = 1, Forced = 2 }

	public sealed partial class InputMethodManager : Java.Lang.Object
	{
		public bool IsAcceptingText { get; private set; }
		public bool IsActive => IsAcceptingText;

		public bool ShowSoftInput(View view, ShowFlags flags)
		{
			// Any non-null view succeeds, where Android shows the keyboard only for the focused
			// view that takes text input.
			IsAcceptingText = view != null;
			return IsAcceptingText;
		}

		public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
		{
			// The token is ignored and the keyboard is always marked hidden, where Android hides
			// it only for the window holding the current input.
			var was = IsAcceptingText;
			IsAcceptingText = false;
			return was;
		}
	}
}

namespace Android.OS
{
	public interface IBinder : Android.Runtime.IJavaObject { }
}
