// Stand-in for Android.Text, Android.Text.Method and Android.Text.Style of Mono.Android:
// editable text, watchers, input types, key listeners and spans, as the app calls them.
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;
using Java.Lang;

namespace Android.Text
{
	[Flags]
	public enum InputTypes
	{
		Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4,
		TextFlagCapCharacters = 4096, TextFlagCapWords = 8192, TextFlagCapSentences = 16384, TextFlagAutoCorrect = 32768,
		TextFlagAutoComplete = 65536, TextFlagMultiLine = 131072, TextFlagNoSuggestions = 524288,
		TextVariationUri = 16, TextVariationEmailAddress = 32, TextVariationPassword = 128, TextVariationVisiblePassword = 144,
		TextVariationWebEditText = 160, NumberFlagSigned = 4096, NumberFlagDecimal = 8192, NumberVariationPassword = 16,
		DatetimeVariationDate = 16, DatetimeVariationTime = 32, MaskClass = 15, MaskVariation = 4080, MaskFlags = 16773120,
	}

	public enum SpanTypes { InclusiveExclusive = 17, InclusiveInclusive = 18, ExclusiveExclusive = 33, ExclusiveInclusive = 34 }

	public interface ITextWatcher : IJavaObject
	{
		void AfterTextChanged(IEditable s);
		void BeforeTextChanged(ICharSequence s, int start, int count, int after);
		void OnTextChanged(ICharSequence s, int start, int before, int count);
	}

	public interface ISpannable : ICharSequence { void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags); }

	public interface IEditable : ISpannable
	{
		IEditable Replace(int st, int en, ICharSequence source);
		IEditable Insert(int where, ICharSequence text);
		IEditable Delete(int st, int en);
		IEditable Append(ICharSequence text);
		void Clear();
	}

	public interface IInputFilter : IJavaObject { }

	public partial class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs(string text, int start, int before, int after) { Text = text; Start = start; BeforeCount = before; AfterCount = after; }
		public string Text { get; }
		public int Start { get; }
		public int BeforeCount { get; }
		public int AfterCount { get; }
	}

	public partial class AfterTextChangedEventArgs : EventArgs
	{
		public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }
		public IEditable Editable { get; }
	}

	public partial class SpannableString : Java.Lang.Object, ISpannable
	{
		protected string text;
		readonly List<(Java.Lang.Object what, int start, int end)> spans = new List<(Java.Lang.Object, int, int)>();

		public SpannableString(string source) { text = source ?? ""; }
		public SpannableString(ICharSequence source) : this(source?.ToString()) { }

		/// <summary>
		/// The flags are ignored and the range is not checked, where Android throws when a span
		/// falls outside the text.
		/// </summary>
		public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) => spans.Add((what, start, end));
		public IReadOnlyList<(Java.Lang.Object what, int start, int end)> Spans => spans;
		public char CharAt(int index) => text[index];
		public int Length() => text.Length;
		public ICharSequence SubSequenceFormatted(int start, int end) => new Java.Lang.String(text.Substring(start, end - start));
		public IEnumerator<char> GetEnumerator() => text.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => text.GetEnumerator();
		public override string ToString() => text;
	}

	public partial class SpannableStringBuilder : SpannableString, IEditable
	{
		public SpannableStringBuilder(string text) : base(text) { }
		public SpannableStringBuilder(ICharSequence text) : base(text) { }
		/// <summary>
		/// Spans keep their offsets through an edit, where Android moves, stretches or drops them
		/// with the changed text, and a watcher set as a span is not called either.
		/// </summary>
		public IEditable Replace(int st, int en, ICharSequence source) { text = text.Substring(0, st) + source + text.Substring(en); return this; }
		public IEditable Insert(int where, ICharSequence source) => Replace(where, where, source);
		public IEditable Delete(int st, int en) => Replace(st, en, new Java.Lang.String(""));
		public IEditable Append(ICharSequence source) => Replace(text.Length, text.Length, source);
		public void Clear() => text = "";
	}

	public static partial class TextUtils
	{
		public static bool IsEmpty(string str) => string.IsNullOrEmpty(str);

		public sealed partial class TruncateAt : Java.Lang.Object
		{
			TruncateAt() { }
			public static TruncateAt End { get; } = new TruncateAt();
			public static TruncateAt Middle { get; } = new TruncateAt();
			public static TruncateAt Start { get; } = new TruncateAt();
			public static TruncateAt Marquee { get; } = new TruncateAt();
		}
	}
}

namespace Android.Text.Method
{
	public interface IKeyListener : IJavaObject
	{
		InputTypes InputType { get; }
	}

	public interface ITransformationMethod : IJavaObject
	{
		ICharSequence GetTransformationFormatted(ICharSequence source, View view);
	}

	public interface IMovementMethod : IJavaObject { }

	public partial class TextKeyListener : Java.Lang.Object, IKeyListener
	{
		public TextKeyListener(Capitalize cap, bool autotext) { Cap = cap; AutoText = autotext; }
		public Capitalize Cap { get; }
		public bool AutoText { get; }
		/// <summary>
		/// Always the bare text class, where Android adds capitalization and auto-correct flags
		/// that match Cap and AutoText.
		/// </summary>
		public virtual InputTypes InputType => InputTypes.ClassText;
		public static TextKeyListener GetInstance() => new TextKeyListener(Capitalize.None, false);

		public enum Capitalize { None = 0, Sentences = 1, Words = 2, Characters = 3 }
	}

	public partial class DigitsKeyListener : Java.Lang.Object, IKeyListener
	{
		public string Accepted { get; private set; }
		public static DigitsKeyListener GetInstance(string accepted) => new DigitsKeyListener { Accepted = accepted };
		public InputTypes InputType => InputTypes.ClassNumber;
	}

	public partial class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod
	{
		public virtual ICharSequence GetTransformationFormatted(ICharSequence source, View view) =>
			new Java.Lang.String(new string('\u2022', source?.Length() ?? 0));

		public static PasswordTransformationMethod Instance { get; } = new PasswordTransformationMethod();
	}

	public partial class HideReturnsTransformationMethod : Java.Lang.Object, ITransformationMethod
	{
		public ICharSequence GetTransformationFormatted(ICharSequence source, View view) => source;
		public static HideReturnsTransformationMethod Instance { get; } = new HideReturnsTransformationMethod();
	}

	public partial class LinkMovementMethod : Java.Lang.Object, IMovementMethod
	{
		public static LinkMovementMethod Instance { get; } = new LinkMovementMethod();
	}
}

namespace Android.Text.Style
{
	public partial class ForegroundColorSpan : Java.Lang.Object
	{
		public ForegroundColorSpan(Android.Graphics.Color color) { ForegroundColor = color; }
		public Android.Graphics.Color ForegroundColor { get; }
	}

	public partial class StyleSpan : Java.Lang.Object
	{
		public StyleSpan(Android.Graphics.TypefaceStyle style) { Style = style; }
		public Android.Graphics.TypefaceStyle Style { get; }
	}

	public partial class AbsoluteSizeSpan : Java.Lang.Object
	{
		public AbsoluteSizeSpan(int size, bool dip) { Size = size; Dip = dip; }
		public int Size { get; }
		public bool Dip { get; }
	}
}
