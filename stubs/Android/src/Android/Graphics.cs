// Stand-in for Android.Graphics and Android.Graphics.Drawables of Mono.Android: colours, fonts,
// geometry, bitmaps and drawables as values, no pixels.
using System;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Graphics
{
	public struct Color : IEquatable<Color>
	{
		readonly int argb;

		public Color(int argb) { this.argb = argb; }
		public Color(int r, int g, int b) : this(255, r, g, b) { }
		public Color(int r, int g, int b, int a) : this(unchecked((a & 255) << 24 | (r & 255) << 16 | (g & 255) << 8 | (b & 255))) { }

		public byte A => (byte)(argb >> 24);
		public byte R => (byte)(argb >> 16);
		public byte G => (byte)(argb >> 8);
		public byte B => (byte)argb;
		public int ToArgb() => argb;

		public static Color Argb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha);
		public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);
		public static int GetAlphaComponent(int color) => (color >> 24) & 255;
		public static int GetRedComponent(int color) => (color >> 16) & 255;
		public static int GetGreenComponent(int color) => (color >> 8) & 255;
		public static int GetBlueComponent(int color) => color & 255;

		public static Color ParseColor(string colorString)
		{
			// A leading '#' is optional here and colour names fail with FormatException; Android
			// requires the '#', accepts names such as red, and otherwise throws
			// IllegalArgumentException.
			var hex = colorString.TrimStart('#');
			var value = Convert.ToUInt32(hex, 16);
			return new Color(unchecked((int)(hex.Length == 6 ? 0xff000000 | value : value)));
		}

		public static Color Transparent => new Color(0);
		public static Color Black => new Color(unchecked((int)0xff000000));
		public static Color White => new Color(unchecked((int)0xffffffff));
		public static Color Gray => new Color(unchecked((int)0xff888888));
		public static Color LightGray => new Color(unchecked((int)0xffcccccc));
		public static Color DarkGray => new Color(unchecked((int)0xff444444));
		public static Color Red => new Color(unchecked((int)0xffff0000));
		public static Color Blue => new Color(unchecked((int)0xff0000ff));
		public static Color Green => new Color(unchecked((int)0xff00ff00));

		public static implicit operator int(Color color) => color.argb;
		public bool Equals(Color other) => argb == other.argb;
		public override bool Equals(object obj) => obj is Color c && Equals(c);
		public override int GetHashCode() => argb;
		public static bool operator ==(Color a, Color b) => a.argb == b.argb;
		public static bool operator !=(Color a, Color b) => a.argb != b.argb;
		public override string ToString() => $"Color [A={A}, R={R}, G={G}, B={B}]";
	}

	public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

	public sealed partial class Typeface : Java.Lang.Object
	{
		Typeface(string family, TypefaceStyle style) { Family = family; Style = style; }

		public string Family { get; }
		public TypefaceStyle Style { get; }
		public bool IsBold => (Style & TypefaceStyle.Bold) != 0;
		public bool IsItalic => (Style & TypefaceStyle.Italic) != 0;

		public static Typeface Default { get; } = new Typeface("sans-serif", TypefaceStyle.Normal);
		public static Typeface DefaultBold { get; } = new Typeface("sans-serif", TypefaceStyle.Bold);
		public static Typeface Monospace { get; } = new Typeface("monospace", TypefaceStyle.Normal);
		public static Typeface Create(string familyName, TypefaceStyle style) => new Typeface(familyName, style);
		public static Typeface Create(Typeface family, TypefaceStyle style) => new Typeface(family?.Family ?? Default.Family, style);
		/// <summary>
		/// No font file is read and the path becomes the family name; Android throws when the asset
		/// is missing.
		/// </summary>
		public static Typeface CreateFromAsset(Android.Content.Res.AssetManager mgr, string path) => new Typeface(path, TypefaceStyle.Normal);
		public static Typeface CreateFromFile(string path) => new Typeface(path, TypefaceStyle.Normal);
	}

	public partial class PointF : Java.Lang.Object
	{
		public float X;
		public float Y;
		public PointF() { }
		public PointF(float x, float y) { X = x; Y = y; }
		public void Set(float x, float y) { X = x; Y = y; }
	}

	public partial class Point : Java.Lang.Object
	{
		public int X;
		public int Y;
		public Point() { }
		public Point(int x, int y) { X = x; Y = y; }
	}

	public partial class Rect : Java.Lang.Object
	{
		public int Left, Top, Right, Bottom;
		public Rect() { }
		public Rect(int left, int top, int right, int bottom) { Set(left, top, right, bottom); }
		public int Width() => Right - Left;
		public int Height() => Bottom - Top;
		public float ExactCenterX() => (Left + Right) * 0.5f;
		public float ExactCenterY() => (Top + Bottom) * 0.5f;
		public void Set(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
	}

	public partial class RectF : Java.Lang.Object
	{
		public float Left, Top, Right, Bottom;
		public RectF() { }
		public RectF(float left, float top, float right, float bottom) { Set(left, top, right, bottom); }
		public float Width() => Right - Left;
		public float Height() => Bottom - Top;
		public float CenterX() => (Left + Right) / 2;
		public float CenterY() => (Top + Bottom) / 2;
		public void Set(float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public bool Contains(float x, float y) => x >= Left && x < Right && y >= Top && y < Bottom;
	}

	public sealed partial class Outline : Java.Lang.Object
	{
		public Rect Rect { get; } = new Rect();
		public float Radius { get; private set; }
		public float Alpha { get; set; } = 1;
		public void SetRect(int left, int top, int right, int bottom) => Rect.Set(left, top, right, bottom);
		public void SetRoundRect(int left, int top, int right, int bottom, float radius) { Rect.Set(left, top, right, bottom); Radius = radius; }
		public void SetOval(int left, int top, int right, int bottom) => Rect.Set(left, top, right, bottom);
	}

	[Register("android/graphics/Bitmap", DoNotGenerateAcw = true)]
	public sealed partial class Bitmap : Java.Lang.Object
	{
		internal Bitmap(int width, int height) { Width = width; Height = height; }
		public int Width { get; }
		public int Height { get; }
		public bool IsRecycled { get; private set; }
		/// <summary>
		/// Four bytes a pixel whatever the Config, while Android counts two for Rgb565.
		/// </summary>
		public int ByteCount => Width * Height * 4;
		public void Recycle() { IsRecycled = true; }

		public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap(dstWidth, dstHeight);
		public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height);

		public sealed partial class Config : Java.Lang.Object
		{
			Config() { }
			public static Config Argb8888 { get; } = new Config();
			public static Config Rgb565 { get; } = new Config();
		}
	}

	[Register("android/graphics/Paint", DoNotGenerateAcw = true)]
	public partial class Paint : Java.Lang.Object
	{
		public Paint() { }
		public Paint(PaintFlags flags) { Flags = flags; }
		public PaintFlags Flags { get; set; }
		public Color Color { get; set; }
		public bool AntiAlias { get; set; }
		public float StrokeWidth { get; set; }
		public Style PaintStyle { get; set; }
		public void SetStyle(Style style) { PaintStyle = style; }
		public PorterDuffXfermode Xfermode { get; private set; }
		public void SetXfermode(PorterDuffXfermode mode) { Xfermode = mode; }

		public enum Style { Fill = 0, Stroke = 1, FillAndStroke = 2 }
	}

	[Flags]
	public enum PaintFlags { AntiAlias = 1, Dither = 4, FilterBitmap = 2 }

	public sealed partial class PorterDuff
	{
		public enum Mode { Clear = 0, Src = 1, Dst = 2, SrcOver = 3, DstOver = 4, SrcIn = 5, DstIn = 6, SrcOut = 7, DstOut = 8, SrcAtop = 9, DstAtop = 10, Xor = 11, Multiply = 13, Screen = 14 }
	}

	public sealed partial class PorterDuffXfermode : Java.Lang.Object
	{
		public PorterDuffXfermode(PorterDuff.Mode mode) { Mode = mode; }
		public PorterDuff.Mode Mode { get; }
	}

	public partial class Path : Java.Lang.Object
	{
		/// <summary>
		/// Path keeps no contours in this stub, so every call below leaves it unchanged.
		/// </summary>
		public void Reset() { }
		public void AddRoundRect(RectF rect, float[] radii, Direction dir) { }
		public void AddRoundRect(RectF rect, float rx, float ry, Direction dir) { }
		public void AddRect(RectF rect, Direction dir) { }
		public void MoveTo(float x, float y) { }
		public void LineTo(float x, float y) { }
		public void Close() { }
		public FillType PathFillType { get; set; }

		public enum Direction { Cw = 0, Ccw = 1 }
		public enum FillType { Winding = 0, EvenOdd = 1, InverseWinding = 2, InverseEvenOdd = 3 }
	}

	/// <summary>No pixels: drawing calls are accepted and leave nothing.</summary>
	public partial class Canvas : Java.Lang.Object
	{
		public Canvas() { }
		public Canvas(Bitmap bitmap) { Width = bitmap.Width; Height = bitmap.Height; }
		public int Width { get; }
		public int Height { get; }
		/// <summary>
		/// Save and SaveLayer always return 1 here and RestoreToCount ignores its count; on Android
		/// the returned value restores the state from before that call.
		/// </summary>
		public int Save() => 1;
		public void Restore() { }
		public void RestoreToCount(int saveCount) { }
		public int SaveLayer(RectF bounds, Paint paint) => 1;
		public int SaveLayer(float left, float top, float right, float bottom, Paint paint) => 1;
		public void Translate(float dx, float dy) { }
		public void Scale(float sx, float sy) { }
		public bool ClipPath(Path path) => true;
		public bool ClipPath(Path path, Region.Op op) => true;
		public bool ClipOutPath(Path path) => true;
		public bool ClipRect(RectF rect) => true;
		public void DrawPath(Path path, Paint paint) { }
		public void DrawRect(RectF rect, Paint paint) { }
		public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint) { }
		public void DrawColor(Color color) { }
		public void DrawColor(Color color, PorterDuff.Mode mode) { }
		public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint) { }
		public void DrawCircle(float cx, float cy, float radius, Paint paint) { }
	}

	public partial class Matrix : Java.Lang.Object
	{
		readonly float[] values = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };

		public Matrix() { }
		public Matrix(Matrix src) { src.values.CopyTo(values, 0); }

		public const int MscaleX = 0, MskewX = 1, MtransX = 2, MskewY = 3, MscaleY = 4, MtransY = 5;

		public void GetValues(float[] v) => values.CopyTo(v, 0);
		public void SetValues(float[] v) => Array.Copy(v, values, 9);
		public void Set(Matrix src) => src.values.CopyTo(values, 0);
		public void Reset() => SetValues(new float[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 });

		/// <summary>
		/// Only the scale and translation entries change; Android's post-scale also multiplies the
		/// skew entries, so the results agree only while those are 0. Translation moves about the
		/// pivot: transX 10, px 5, sx 2 gives (10 - 5) * 2 + 5 = 15.
		/// </summary>
		public bool PostScale(float sx, float sy, float px, float py)
		{
			values[MscaleX] *= sx; values[MscaleY] *= sy;
			values[MtransX] = (values[MtransX] - px) * sx + px;
			values[MtransY] = (values[MtransY] - py) * sy + py;
			return true;
		}

		public bool PostScale(float sx, float sy) => PostScale(sx, sy, 0, 0);
		public bool PostTranslate(float dx, float dy) { values[MtransX] += dx; values[MtransY] += dy; return true; }
		public void SetScale(float sx, float sy) { Reset(); values[MscaleX] = sx; values[MscaleY] = sy; }
		public void SetTranslate(float dx, float dy) { Reset(); values[MtransX] = dx; values[MtransY] = dy; }
	}
}

namespace Android.Graphics.Drawables
{
	[Register("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
	public abstract partial class Drawable : Java.Lang.Object
	{
		protected Drawable() { }
		protected Drawable(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public Rect Bounds { get; private set; } = new Rect();
		public virtual int IntrinsicWidth => -1;
		public virtual int IntrinsicHeight => -1;
		public int Alpha { get; set; } = 255;
		public ColorFilter ColorFilter { get; private set; }
		public void SetBounds(int left, int top, int right, int bottom) => Bounds = new Rect(left, top, right, bottom);
		public virtual void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new ColorFilter(color, mode);
		public void SetTint(int tintColor) => ColorFilter = new ColorFilter(new Color(tintColor), PorterDuff.Mode.SrcIn);
		/// <summary>
		/// The list is ignored in this stub, though SetTint above stores a filter; on Android
		/// SetTint is SetTintList with a single colour.
		/// </summary>
		public void SetTintList(ColorStateList tint) { }
		public virtual Drawable Mutate() => this;
		public virtual void Draw(Canvas canvas) { }
	}

	public sealed partial class ColorFilter : Java.Lang.Object
	{
		internal ColorFilter(Color color, PorterDuff.Mode mode) { Color = color; Mode = mode; }
		public Color Color { get; }
		public PorterDuff.Mode Mode { get; }
	}

	public partial class ColorDrawable : Drawable
	{
		public ColorDrawable() { }
		public ColorDrawable(Color color) { Color = color; }
		public Color Color { get; set; }
	}

	public partial class BitmapDrawable : Drawable
	{
		public BitmapDrawable(Resources res, Bitmap bitmap) { Bitmap = bitmap; }
		public Bitmap Bitmap { get; }
		public override int IntrinsicWidth => Bitmap?.Width ?? -1;
		public override int IntrinsicHeight => Bitmap?.Height ?? -1;
	}

	public partial class GradientDrawable : Drawable
	{
		public GradientDrawable() { }
		public GradientDrawable(Orientation orientation, int[] colors) { GradientOrientation = orientation; Colors = colors; }
		public Orientation GradientOrientation { get; set; }
		public int[] Colors { get; private set; }
		public float CornerRadius { get; private set; }
		public float[] CornerRadii { get; private set; }
		public Color Color { get; private set; }
		public int StrokeWidth { get; private set; }
		public Color StrokeColor { get; private set; }
		public ShapeType Shape { get; private set; }
		public void SetColor(int argb) => Color = new Color(argb);
		/// <summary>
		/// Only the list's DefaultColor is kept here, so state changes never alter the fill;
		/// Android keeps the whole list.
		/// </summary>
		public void SetColor(ColorStateList colors) => Color = new Color(colors?.DefaultColor ?? 0);
		public void SetColors(int[] colors) => Colors = colors;
		public void SetCornerRadius(float radius) => CornerRadius = radius;
		public void SetCornerRadii(float[] radii) => CornerRadii = radii;
		public void SetStroke(int width, Color color) { StrokeWidth = width; StrokeColor = color; }
		/// <summary>
		/// The dash width and gap are ignored here; Android draws a dashed stroke.
		/// </summary>
		public void SetStroke(int width, Color color, float dashWidth, float dashGap) => SetStroke(width, color);
		public void SetStroke(int width, ColorStateList colors) { StrokeWidth = width; StrokeColor = new Color(colors?.DefaultColor ?? 0); }
		public void SetShape(ShapeType shape) => Shape = shape;

		public enum Orientation { TopBottom, TrBl, RightLeft, BrTl, BottomTop, BlTr, LeftRight, TlBr }
	}

	public enum ShapeType { Rectangle = 0, Oval = 1, Line = 2, Ring = 3 }

	public partial class LayerDrawable : Drawable
	{
		public LayerDrawable(Drawable[] layers) { Layers = layers; }
		public Drawable[] Layers { get; }
	}

	public partial class RippleDrawable : LayerDrawable
	{
		public RippleDrawable(ColorStateList color, Drawable content, Drawable mask) : base(new[] { content }) { RippleColor = color; Content = content; Mask = mask; }
		public ColorStateList RippleColor { get; }
		public Drawable Content { get; }
		public Drawable Mask { get; }
	}
}
