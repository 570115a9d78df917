// Stand-in for Android.Widget of Mono.Android: the widgets the app calls. No pixels: a widget
// keeps what is set on it (text, hints, images, checked state) and raises its events.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
	public partial class FrameLayout : ViewGroup
	{
		public FrameLayout(Context context) : base(context) { }
		public FrameLayout(Context context, IAttributeSet attrs) : base(context) { }
		public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context) { }
		protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public new partial class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
			public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }
			public GravityFlags Gravity { get; set; }
		}
	}

	public partial class RelativeLayout : ViewGroup
	{
		public RelativeLayout(Context context) : base(context) { }
		public RelativeLayout(Context context, IAttributeSet attrs) : base(context) { }
		protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public new partial class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
			/// <summary>
			/// Rules are ignored in this stub, so they place nothing.
			/// </summary>
			public void AddRule(LayoutRules verb) { }
			public void AddRule(LayoutRules verb, int subject) { }
		}
	}

	public enum LayoutRules { AlignParentTop = 10, AlignParentBottom = 12, CenterInParent = 13, CenterHorizontal = 14, CenterVertical = 15, Below = 3, Above = 2 }

	public partial class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context) { }
		public LinearLayout(Context context, IAttributeSet attrs) : base(context) { }
		protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public Orientation Orientation { get; set; }

		public new partial class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
			public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
			public float Weight { get; set; }
			public GravityFlags Gravity { get; set; }
		}
	}

	public enum Orientation { Horizontal = 0, Vertical = 1 }

	public partial class ScrollView : FrameLayout
	{
		public ScrollView(Context context) : base(context) { }
		public int ScrollY { get; private set; }
		/// <summary>
		/// Only the y offset is kept and x is ignored; SmoothScrollTo below jumps at once, unlike
		/// Android, which animates.
		/// </summary>
		public void ScrollTo(int x, int y) { ScrollY = y; }
		public void SmoothScrollTo(int x, int y) { ScrollY = y; }
	}

	[Register("android/widget/TextView", DoNotGenerateAcw = true)]
	public partial class TextView : View
	{
		string text = "";
		readonly System.Collections.Generic.List<ITextWatcher> watchers = new System.Collections.Generic.List<ITextWatcher>();
		IOnEditorActionListener editorActionListener;

		public TextView(Context context) : base(context) { }
		public TextView(Context context, IAttributeSet attrs) : base(context) { }
		public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context) { }
		protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public string Text
		{
			get => text;
			set => SetText(value);
		}

		public Java.Lang.ICharSequence TextFormatted
		{
			get => new Java.Lang.String(text);
			set => SetText(value?.ToString());
		}

		public string Hint { get; set; }
		public Java.Lang.ICharSequence HintFormatted { get => Hint == null ? null : new Java.Lang.String(Hint); set => Hint = value?.ToString(); }
		public float TextSize { get; set; } = 14;
		public Typeface Typeface { get; set; } = Typeface.Default;
		public GravityFlags Gravity { get; set; }
		public InputTypes InputType { get; set; } = InputTypes.ClassText;
		public ImeAction ImeOptions { get; set; }
		public int MaxLines { get; set; } = int.MaxValue;
		public bool Selected2 { get; set; }
		public TextUtils.TruncateAt Ellipsize { get; set; }
		public ColorStateList TextColors { get; private set; } = ColorStateList.ValueOf(Color.Black);
		public int CurrentTextColor => TextColors.DefaultColor;
		public ColorStateList HintTextColors { get; private set; } = ColorStateList.ValueOf(Color.Gray);
		public IKeyListener KeyListener { get; set; }
		public ITransformationMethod TransformationMethod { get; set; }
		public IMovementMethod MovementMethod { get; set; }
		public bool TextIsSelectable { get; private set; }
		public int SelectionStart { get; private set; }
		public int SelectionEnd { get; private set; }
		public ActionMode.ICallback CustomSelectionActionModeCallback { get; set; }
		public float LineSpacingExtra { get; private set; }
		public float LineSpacingMultiplier { get; private set; } = 1;
		public int PaintFlags { get; set; }
		public Drawable Background2 { get; set; }
		public bool IncludeFontPadding { get; set; } = true;
		public float LetterSpacing { get; set; }
		/// <summary>
		/// Counts newline-separated lines and does no wrapping, unlike Android, where the count
		/// comes from the laid-out text. For example, "a\nb" gives 2 however narrow the view is.
		/// </summary>
		public int LineCount => string.IsNullOrEmpty(text) ? 0 : text.Split('\n').Length;

		public event EventHandler<TextChangedEventArgs> TextChanged;
		public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
		public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
		public event EventHandler<EditorActionEventArgs> EditorAction;

		public void SetText(string value) => SetTextCore(value ?? "");
		public void SetText(Java.Lang.ICharSequence value, BufferType type) => SetTextCore(value?.ToString() ?? "");
		public void SetText(string value, BufferType type) => SetTextCore(value ?? "");
		public void SetText(int resid) => SetTextCore(Resources.GetString(resid));

		void SetTextCore(string value)
		{
			if (value == text)
				return;
			var before = text;
			foreach (var w in watchers.ToArray())
				w.BeforeTextChanged(new Java.Lang.String(before), 0, before.Length, value.Length);
			BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(value, 0, before.Length, value.Length));
			text = value;
			OnTextChanged(new Java.Lang.String(value), 0, before.Length, value.Length);
			foreach (var w in watchers.ToArray())
				w.OnTextChanged(new Java.Lang.String(value), 0, before.Length, value.Length);
			TextChanged?.Invoke(this, new TextChangedEventArgs(value, 0, before.Length, value.Length));
			var editable = new SpannableStringBuilder(value);
			foreach (var w in watchers.ToArray())
				w.AfterTextChanged(editable);
			AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(editable));
		}

		protected virtual void OnTextChanged(Java.Lang.ICharSequence text, int start, int lengthBefore, int lengthAfter) { }
		public virtual bool OnKeyPreIme(Keycode keyCode, KeyEvent e) => false;

		public void Append(string more) => SetText(text + more);
		public void SetTextColor(Color color) => TextColors = ColorStateList.ValueOf(color);
		public void SetTextColor(ColorStateList colors) => TextColors = colors;
		public void SetHintTextColor(Color color) => HintTextColors = ColorStateList.ValueOf(color);
		public void SetHintTextColor(ColorStateList colors) => HintTextColors = colors;
		/// <summary>
		/// TextSize holds the size in scaled units here, unlike Android, whose TextSize getter
		/// returns pixels. A pixel size is divided by ScaledDensity, so 42 px at a ScaledDensity of
		/// 3 gives 14. Every other unit is stored as given, with no conversion.
		/// </summary>
		public void SetTextSize(ComplexUnitType unit, float size) => TextSize = unit == ComplexUnitType.Px ? size / Resources.DisplayMetrics.ScaledDensity : size;
		public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = Typeface.Create(tf, style);
		public void SetTypeface(Typeface tf) => Typeface = tf;
		public void SetMaxLines(int maxLines) => MaxLines = maxLines;
		public void SetSingleLine(bool singleLine) => MaxLines = singleLine ? 1 : int.MaxValue;
		/// <summary>
		/// Only MaxLines is set here, unlike Android, which also sets the minimum line count.
		/// </summary>
		public void SetLines(int lines) => MaxLines = lines;
		public void SetLineSpacing(float add, float mult) { LineSpacingExtra = add; LineSpacingMultiplier = mult; }
		public void SetTextIsSelectable(bool selectable) => TextIsSelectable = selectable;
		public void SetIncludeFontPadding(bool includepad) => IncludeFontPadding = includepad;
		public void SetOnEditorActionListener(IOnEditorActionListener l) => editorActionListener = l;
		public void AddTextChangedListener(ITextWatcher watcher) => watchers.Add(watcher);
		public void RemoveTextChangedListener(ITextWatcher watcher) => watchers.Remove(watcher);
		/// <summary>
		/// Compound drawables are not kept in this stub.
		/// </summary>
		public void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom) { }
		public void SetCompoundDrawablesRelativeWithIntrinsicBounds(Drawable start, Drawable top, Drawable end, Drawable bottom) { }
		public void SetAutoSizeTextTypeUniformWithConfiguration(int min, int max, int step, int unit) { }
		/// <summary>
		/// Filters are ignored, so a length or character filter does not limit the text here,
		/// unlike Android.
		/// </summary>
		public void SetFilters(IInputFilter[] filters) { }

		/// <summary>The keyboard's action key was pressed.</summary>
		public virtual void OnEditorAction(ImeAction actionCode)
		{
			var handled = editorActionListener?.OnEditorAction(this, actionCode, null) ?? false;
			if (!handled)
				EditorAction?.Invoke(this, new EditorActionEventArgs(false, this, actionCode, null));
		}

		protected void Select(int start, int end) { SelectionStart = start; SelectionEnd = end; }

		public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }

		public interface IOnEditorActionListener : IJavaObject
		{
			bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e);
		}

		public partial class EditorActionEventArgs : EventArgs
		{
			public EditorActionEventArgs(bool handled, TextView v, ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; }
			public bool Handled { get; set; }
			public ImeAction ActionId { get; }
			public KeyEvent Event { get; }
		}
	}

	public partial class EditText : TextView
	{
		public EditText(Context context) : base(context) { Focusable = true; FocusableInTouchMode = true; }
		public EditText(Context context, IAttributeSet attrs) : this(context) { }
		public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : this(context) { }
		protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public override bool OnCheckIsTextEditor() => true;
		public void SetSelection(int index) => Select(index, index);
		public void SetSelection(int start, int stop) => Select(start, stop);
		public void SelectAll() => Select(0, Text.Length);
	}

	public partial class Button : TextView
	{
		public Button(Context context) : base(context) { Clickable = true; }
		public Button(Context context, IAttributeSet attrs) : this(context) { }
		protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	public abstract partial class CompoundButton : Button, ICheckable
	{
		bool isChecked;

		// Clickable from the start, as Android's check boxes and switches are: a tap toggles it, not its row.
		protected CompoundButton(Context context) : base(context) { Clickable = true; }
		protected CompoundButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		public virtual bool Checked
		{
			get => isChecked;
			set {
				if (isChecked == value)
					return;
				isChecked = value;
				CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
			}
		}

		public ColorStateList ButtonTintList { get; set; }
		public Drawable ButtonDrawable { get; private set; }
		public void SetButtonDrawable(Drawable drawable) => ButtonDrawable = drawable;
		public void Toggle() => Checked = !Checked;

		public override bool PerformClick()
		{
			Toggle();
			return base.PerformClick();
		}

		public partial class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
			public bool IsChecked { get; }
		}
	}

	public interface ICheckable : IJavaObject
	{
		bool Checked { get; set; }
		void Toggle();
	}

	public partial class CheckBox : CompoundButton
	{
		public CheckBox(Context context) : base(context) { }
		protected CheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	[Register("android/widget/ImageView", DoNotGenerateAcw = true)]
	public partial class ImageView : View
	{
		public ImageView(Context context) : base(context) { }
		public ImageView(Context context, IAttributeSet attrs) : base(context) { }
		public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context) { }
		protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public Bitmap ImageBitmap { get; private set; }
		public Drawable Drawable { get; private set; }
		public int ImageResource { get; private set; }
		public ScaleType ImageScaleType { get; private set; } = ScaleType.FitCenter;
		public Matrix ImageMatrix { get; set; } = new Matrix();
		public bool AdjustViewBounds { get; set; }
		public ColorStateList ImageTintList { get; set; }

		public virtual void SetImageBitmap(Bitmap bm)
		{
			ImageBitmap = bm;
			Drawable = bm == null ? null : new BitmapDrawable(Resources, bm);
		}

		public virtual void SetImageDrawable(Drawable drawable)
		{
			Drawable = drawable;
			ImageBitmap = (drawable as BitmapDrawable)?.Bitmap;
		}

		public virtual void SetImageResource(int resId)
		{
			ImageResource = resId;
			// The resource is not loaded: Drawable becomes a transparent ColorDrawable and
			// ImageBitmap keeps its old value.
			Drawable = new ColorDrawable(Color.Transparent);
		}

		public void SetScaleType(ScaleType scaleType) => ImageScaleType = scaleType;
		/// <summary>
		/// Color filters are ignored in this stub.
		/// </summary>
		public void SetColorFilter(Color color) { }
		public void SetColorFilter(Color color, PorterDuff.Mode mode) { }
		public void ClearColorFilter() { }

		public sealed partial class ScaleType : Java.Lang.Object
		{
			readonly string name;
			ScaleType(string name) { this.name = name; }
			public static ScaleType Center { get; } = new ScaleType("CENTER");
			public static ScaleType CenterCrop { get; } = new ScaleType("CENTER_CROP");
			public static ScaleType CenterInside { get; } = new ScaleType("CENTER_INSIDE");
			public static ScaleType FitCenter { get; } = new ScaleType("FIT_CENTER");
			public static ScaleType FitXy { get; } = new ScaleType("FIT_XY");
			public static ScaleType Matrix { get; } = new ScaleType("MATRIX");
			public override string ToString() => name;
		}
	}

	public partial class ImageButton : ImageView
	{
		public ImageButton(Context context) : base(context) { Clickable = true; }
		protected ImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	public partial class ProgressBar : View
	{
		public ProgressBar(Context context) : base(context) { }
		public ProgressBar(Context context, IAttributeSet attrs) : base(context) { }
		public bool Indeterminate { get; set; } = true;
		public int Progress { get; set; }
		public int Max { get; set; } = 100;
		public ColorStateList IndeterminateTintList { get; set; }
	}

	public partial class Toast : Java.Lang.Object
	{
		readonly string text;
		Toast(string text) { this.text = text; }
		/// <summary>
		/// The duration is ignored.
		/// </summary>
		public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);
		/// <summary>
		/// Show writes the text to the console instead of showing it on screen.
		/// </summary>
		public void Show() => Console.WriteLine("Toast: " + text);
	}

	public enum ToastLength { Short = 0, Long = 1 }
}

namespace Android.Util
{
	public interface IAttributeSet : Android.Runtime.IJavaObject { }
}
