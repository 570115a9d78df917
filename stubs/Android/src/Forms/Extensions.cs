// Stand-in for the extension classes of Xamarin.Forms.Platform.Android (ColorExtensions,
// ContextExtensions): colour conversion and dp/px conversion at the device's density.
using Android.Content;
using AColor = Android.Graphics.Color;

namespace Xamarin.Forms.Platform.Android
{
	public static partial class ColorExtensions
	{
		public static AColor ToAndroid(this Color self) =>
			new AColor((int)(255 * self.R), (int)(255 * self.G), (int)(255 * self.B), (int)(255 * self.A));

		public static AColor ToAndroid(this Color self, Color defaultColor) => self.IsDefault ? defaultColor.ToAndroid() : self.ToAndroid();

		public static AColor ToAndroid(this Color self, int defaultColorResourceId, Context context) =>
			self.IsDefault ? context.Resources.GetColor(defaultColorResourceId) : self.ToAndroid();

		public static Color ToColor(this AColor color) => Color.FromRgba(color.R, color.G, color.B, color.A);
	}

	public static partial class ContextExtensions
	{
		static float Density(Context context) => (context?.Resources ?? global::Android.Content.Res.Resources.System).DisplayMetrics.Density;

		public static double FromPixels(this Context self, double pixels) => pixels / Density(self);
		public static float ToPixels(this Context self, double dp) => (float)System.Math.Ceiling(dp * Density(self));

		public static global::Android.App.Activity GetActivity(this Context context)
		{
			for (var c = context; c != null; c = (c as global::Android.Content.ContextWrapper)?.BaseContext) {
				if (c is global::Android.App.Activity activity)
					return activity;
				if (!(c is global::Android.Content.ContextWrapper))
					break;
			}
			// When no activity is found along the wrapper chain, this stub falls back to
			// ActivityThread.CurrentActivity, unlike Xamarin.Forms, which returns null.
			return global::Android.App.ActivityThread.CurrentActivity;
		}

		/// <summary>The app declares right-to-left support.</summary>
		public static bool HasRtlSupport(this Context self) => true;
	}
}

namespace Xamarin.Forms.Platform.Android
{
	using global::Android.Graphics;
	using global::Android.Text;

	public static class FontExtensions
	{
		public static Typeface ToTypeface(this Font self)
		{
			var style = (self.FontAttributes.HasFlag(FontAttributes.Bold) ? TypefaceStyle.Bold : TypefaceStyle.Normal)
				| (self.FontAttributes.HasFlag(FontAttributes.Italic) ? TypefaceStyle.Italic : TypefaceStyle.Normal);
			return Typeface.Create(self.FontFamily ?? Typeface.Default.Family, style);
		}

		public static Typeface ToTypeface(this Entry self) =>
			Font.OfSize(self.FontFamily, self.FontSize).WithAttributes(self.FontAttributes).ToTypeface();
	}

	public static class FormattedStringExtensions
	{
		public static SpannableString ToAttributed(this FormattedString formattedString, Font defaultFont, Xamarin.Forms.Color defaultForegroundColor, global::Android.Widget.TextView textView)
		{
			if (formattedString == null)
				return null;
			var text = string.Concat(System.Linq.Enumerable.Select(formattedString.Spans, s => s.Text));
			var spannable = new SpannableString(text);
			var start = 0;
			foreach (var span in formattedString.Spans) {
				var length = span.Text?.Length ?? 0;
				var color = span.TextColor.IsDefault ? defaultForegroundColor : span.TextColor;
				// Only a foreground colour span is set for each text span here, unlike
				// Xamarin.Forms, which also applies each span's font, background colour and other
				// attributes.
				if (!color.IsDefault && length > 0)
					spannable.SetSpan(new global::Android.Text.Style.ForegroundColorSpan(color.ToAndroid()), start, start + length, SpanTypes.InclusiveExclusive);
				start += length;
			}
			return spannable;
		}
	}

	public static class KeyboardExtensions
	{
		public static InputTypes ToInputType(this Keyboard self)
		{
			if (self == Keyboard.Numeric)
				return InputTypes.ClassNumber | InputTypes.NumberFlagDecimal;
			if (self == Keyboard.Telephone)
				return InputTypes.ClassPhone;
			if (self == Keyboard.Email)
				return InputTypes.ClassText | InputTypes.TextVariationEmailAddress;
			if (self == Keyboard.Url)
				return InputTypes.ClassText | InputTypes.TextVariationUri;
			if (self == Keyboard.Chat)
				return InputTypes.ClassText | InputTypes.TextFlagCapSentences | InputTypes.TextFlagNoSuggestions;
			if (self == Keyboard.Text)
				return InputTypes.ClassText | InputTypes.TextFlagCapSentences;
			if (self == Keyboard.Plain)
				return InputTypes.ClassText;
			return InputTypes.ClassText | InputTypes.TextFlagCapSentences | InputTypes.TextFlagAutoCorrect;
		}
	}
}
